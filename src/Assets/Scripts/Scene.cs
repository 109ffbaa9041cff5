/// <summary>
/// The scenes the game loads, by their names.
/// </summary>
public enum Scene { home, tutorial, game }
