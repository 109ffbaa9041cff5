/// <summary>
/// The modes that GameController reads from its static gameMode field.
/// </summary>
public enum GameMode { SinglePlayer, TwoPlayer, Training, Tutorial }
