/// <summary>
/// The words GloryTextManager shows where a shot lands.
/// </summary>
public enum Glory { Headshot, Excellent, Great, Cool }
