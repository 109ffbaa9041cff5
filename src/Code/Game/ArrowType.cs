/// <summary>
/// The arrows a bow shoots: their names are the pool's prefab names and the shop's item ids.
/// </summary>
public enum ArrowType { Arrow, MultiArrow, LightArrow }
