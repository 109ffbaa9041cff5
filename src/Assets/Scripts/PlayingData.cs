/*
 * Lazily created singleton holding the counters for the current run. Each counter is stored XORed
 * with a random mask chosen when the instance is built. Every property XORs on read and write, so
 * callers only ever see plain values, and Clear sets them all back to zero.
 */
using UnityEngine;

public class PlayingData
{
	private int _kill;
	private int _coin;
	private int _shot;
	private int _hit;
	private int _headshot;
	private int _death;
	private int _alcohol;
	private int _freeze;
	private int _heart;

	/// <summary>
	/// Drawn once per instance. Since XOR undoes itself, (v ^ m) ^ m = v; with mask 6, a value of 3
	/// is stored as 5 and read back as 5 ^ 6 = 3.
	/// </summary>
	private int XOR = UnityEngine.Random.Range(int.MinValue, int.MaxValue);

	private static PlayingData _instance;

	private PlayingData () {
		Clear ();
	}

	public static PlayingData instance {
		get {
			if (_instance == null) {
				_instance = new PlayingData ();
			}
			return _instance;
		}
	}

	public void Clear() {
		// Storing 0 ^ XOR keeps the mask itself, so each getter returns 0 after Clear.
		_kill = 0 ^ XOR;
		_coin = 0 ^ XOR;
		_shot = 0 ^ XOR;
		_hit = 0 ^ XOR;
		_headshot = 0 ^ XOR;
		_death = 0 ^ XOR;
		_alcohol = 0 ^ XOR;
		_freeze = 0 ^ XOR;
		_heart = 0 ^ XOR;
	}

	public int Kill {
		get { return _kill^XOR; }
		set { _kill = value^XOR; }
	}

	public int Coin {
		get { return _coin^XOR; }
		set { _coin = value^XOR; }
	}

	public int Shot {
		get { return _shot^XOR; }
		set { _shot = value^XOR; }
	}

	public int Hit {
		get { return _hit^XOR; }
		set { _hit = value^XOR; }
	}

	public int Headshot {
		get { return _headshot^XOR; }
		set { _headshot = value^XOR; }
	}

	public int Death {
		get { return _death^XOR; }
		set { _death = value^XOR; }
	}

	public int Alcohol {
		get { return _alcohol^XOR; }
		set { _alcohol = value^XOR; }
	}

	public int Freeze {
		get { return _freeze^XOR; }
		set { _freeze = value^XOR; }
	}

	public int Heart {
		get { return _heart^XOR; }
		set { _heart = value^XOR; }
	}
}
