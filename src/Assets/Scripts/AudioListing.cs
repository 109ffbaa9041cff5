/// <summary>
/// The sounds AudioManager plays; each value is an index into AudioManager._au.
/// </summary>
public enum AudioListing { Bow, Excellent, MetalCrash, Healing, Miss, ShootFireBall, MaleDie, FemaleDie, GoblinDie, WormDie, GameOver, Win }
