/*
 * Runs one play session of a scrolling stage. It keeps a fixed table of per-stage settings and
 * copies the chosen entry's sky colours, scroll speeds and spawn ranges into the scene's scrolling
 * and spawning components, then runs the stage clock. Awake resets the shared static flags, builds
 * the table and looks up the scene objects. Start stamps the load time and applies the stage named
 * by NextLevel. FixedUpdate fades the stage label, ends timed speed bonuses, requests an ad
 * shortly before the end and, when time runs out, records stars and unlocks the next stage; a
 * separate failure path plays a death sequence instead. The private loading flag keeps success and
 * failure mutually exclusive, and the Factor overloads share bonus state with FixedUpdate through
 * factorCheck, factorTimeout and the static ScoreCounter.GodMode flag.
 */
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity calls Awake before Start, so the table and every cached component exist by the time Start
/// applies a stage. SelectLevel and Factor write straight into the cached fields without null
/// checks, so they depend on Awake having run on this instance first.
/// </summary>
public class LevelSelector : MonoBehaviour {

	/// <summary>
	/// Scene components cached by object name in Awake. SelectLevel writes each stage's values into
	/// them, and the two-argument Factor pushes the speed multiplier into the same set.
	/// </summary>
	private Sky sSky;
	private CloudGenerator sClouds;
	private BackgroundMover sMountains;
	private BackgroundMover sTrees;
	private Ground sGround;
	private CoinGenerator sCoins;
	private BonusGenerator sBonus;
	private MillsGenerator sMills;
	private BalloonGenerator sBalloons;
	private BirdsGenerator sBirdsGenerator;

	/// <summary>
	/// Stage table, indexed from zero while stage numbers start at one, so stage n is levels[n -
	/// 1]. It is rebuilt in every Awake, and MaxLevels is taken from its count.
	/// </summary>
	private List<Level> levels;

	/// <summary>
	/// Settings for one stage: the length, five spawner blocks, the two sky colours and the scroll
	/// magnitudes. SelectLevel reads one entry and applies it field by field.
	/// </summary>
	public class Level
	{
		/// <summary>
		/// Stage length in minutes, because SelectLevel multiplies it by 60 and FixedUpdate
		/// compares the result with elapsed seconds. The first entry's 2 gives a 120 second stage,
		/// and the last entry's 20 gives a 1200 second one.
		/// </summary>
		public float Time;
		/// <summary>
		/// SelectLevel copies both Time and Speed from the Birds, Balloons, Coins and Bonus blocks.
		/// From Mills it copies only Time, because the mill speed comes from Speed.Background
		/// instead.
		/// </summary>
		public LevelSettings Birds;
		public LevelSettings Mills;
		public LevelSettings Balloons;
		public LevelSettings Coins;
		public LevelSettings Bonus;

		/// <summary>
		/// Copied into the sky's startColor and endColor in SelectLevel, just before the sky's
		/// Refresh call.
		/// </summary>
		public Color SkyColor1;
		public Color SkyColor2;

		/// <summary>
		/// Scroll magnitudes stored as positive numbers. SelectLevel negates each one into a
		/// velocity along negative x.
		/// </summary>
		public SpeedSettings Speed;
	}

	/// <summary>
	/// Per-spawner block whose Time and Speed pairs are handed whole to a generator. In the table
	/// the first component is never larger than the second, and the Mills entries repeat one number
	/// for both Speed components.
	/// </summary>
	public struct LevelSettings
	{
		public int Amount;
		public Vector2 Time;
		public Vector2 Speed;
	}

	/// <summary>
	/// Background drives both the ground and the mills, and Trees also sets the static sfeather
	/// vector. Each value is negated when SelectLevel applies it.
	/// </summary>
	public struct SpeedSettings
	{
		public float Background;
		public float Trees;
		public float Mountains;
		public float Clouds;
	}

	public struct ColorSettings
	{
		public Color color1;
		public Color color2;
	}

	/// <summary>
	/// Static so other code can read it without a reference. FixedUpdate clears it partway through
	/// the label countdown, while the label is still fully visible, and Awake sets it back to true
	/// because statics keep their values when a scene is loaded again.
	/// </summary>
	public static bool WarmupWait = true;
    /// <summary>
    /// True while the stage label is counting down or fading. FixedUpdate clears it when the fade
    /// finishes, and within this class only Awake sets it to true again.
    /// </summary>
    public static bool LevelWarmupWait = true;
    /// <summary>
    /// One-based number of the stage to play. Start passes it to SelectLevel, and the label text,
    /// achievements and saved star status all read it. It must lie between 1 and the table count
    /// when the scene starts, or the list index throws.
    /// </summary>
    public static int NextLevel = 1;
	/// <summary>
	/// Starts at 40, which equals the number of table entries. Awake then overwrites it with the
	/// list count, so adding or removing entries keeps the unlock check in range.
	/// </summary>
	public static int MaxLevels = 40;

	/// <summary>
	/// Last multiplier applied by the two-argument Factor, exposed statically; 1 means normal
	/// speed.
	/// </summary>
	public static float factor = 1f;

	/// <summary>
	/// Static copy of the current tree velocity, set whenever a stage is applied, so it can be read
	/// without a reference to this component.
	/// </summary>
	public static Vector3 sfeather = new Vector3(0, 0, 0);

	/// <summary>
	/// Public and never assigned in this class, so it must be set from outside before Start runs.
	/// It must carry a UI Text component, because SelectLevel and FixedUpdate fetch one with
	/// GetComponent and use it directly.
	/// </summary>
	public GameObject LevelText;
	/// <summary>
	/// Label opacity on a 0 to 255 scale. It drops by 10 per fixed step during the fade and stays
	/// between 5 and 255 once SelectLevel has set it.
	/// </summary>
	private int alpha;
	/// <summary>
	/// Fixed steps left before the label starts to fade. SelectLevel sets it to 100.
	/// </summary>
	private int delay;
	/// <summary>
	/// Time.fixedTime at which the running bonus last started. FixedUpdate measures BonusTimeout
	/// from this moment.
	/// </summary>
	private float factorTimeout;
	/// <summary>
	/// True while a timed bonus is running and FixedUpdate still has to end it.
	/// </summary>
	private bool factorCheck;
	/// <summary>
	/// Stage length in seconds, which is Level.Time times 60.
	/// </summary>
	private float currentLevelTimeout;
	/// <summary>
	/// Seconds of fixed time a bonus lasts. Every two-argument Factor call that passes its GodMode
	/// check resets it to 15, and the three-argument overload then raises it to 20.79. Any value
	/// set in the Inspector is therefore replaced by the first Factor call that does work.
	/// </summary>
	public float BonusTimeout = 15f;
	/// <summary>
	/// Time.time at which Start ran. The stage clock counts from here, and SelectLevel does not
	/// move it.
	/// </summary>
	private float currentLevelLoadTime;
	/// <summary>
	/// Set once the stage has been completed or failed, and nothing in this class clears it. This
	/// blocks the other outcome and any repeat of the same one.
	/// </summary>
	private bool loading;

	/// <summary>
	/// Order matters here: static flags are reset first, the table is built before MaxLevels reads
	/// its count, and the component lookups come last. Every later method uses these lookups
	/// without null checks.
	/// </summary>
	private void Awake()
	{
		// Cleared here as well as in SelectLevel, so the ad request in FixedUpdate fires once per
		// stage.
		levelCompleteAdLoaded = false;

		// GameObject.Find returns only active objects, so each holder must be active in the scene.
		// Its first child is reached through the transform, which works whether that child is
		// active or not; the child is switched on later with SetActive when its panel is needed.
		LevelComplete = GameObject.Find("LevelCompleteHolder").transform.GetChild(0).gameObject;
		LevelFailed = GameObject.Find("LevelFailedHolder").transform.GetChild(0).gameObject;
		LevelFanfare = GameObject.Find("BonusFanfareHolder").transform.GetChild(0).gameObject;
		// The object must be named exactly "Camera" and carry a MusicBox, because the completion,
		// failure, bonus start and bonus expiry paths all fetch one from it.
		mainCamera = GameObject.Find("Camera");

		// HARDCODED LEVELS

	    WarmupWait = true;
        // Static fields survive a scene reload, so any flag a previous run left changed is put
        // back here before this run uses it.
        LevelWarmupWait = true;
		LevelFreeze = false;
		// GodMode must be false before the first Factor call, because both overloads return at
		// once while it is set. Otherwise the reset to factor 1 that Start triggers through
		// SelectLevel would be skipped.
		ScoreCounter.GodMode = false;

		// The entries run from a 2 minute first stage to a 20 minute last one. From the first
		// entry to the last, the bird, mill and balloon spawn ranges shrink, the coin and bonus
		// ranges grow, and every speed rises. The sky colour pairs of the last twenty entries
		// repeat those of the first twenty in the same order, so stage 21 has stage 1's sky.
		levels = new List<Level>{

			new Level{
				// Minutes. For this entry the stage lasts 120 seconds, and the ad request fires
				// once 90 seconds have passed.
				Time = 2f,
				Birds = new LevelSettings{
					Amount = 4,
					Time = new Vector2(5f, 14f),
					Speed = new Vector2(4f, 8f)
				},
				Mills = new LevelSettings{
					Amount = 3,
					Time = new Vector2(6f, 10f),
					Speed = new Vector2(3f, 3f)
				},
				Balloons = new LevelSettings{
					Amount = 4,
					Time = new Vector2(3f, 10f),
					Speed = new Vector2(3f, 5f)
				},
				Coins = new LevelSettings{
					Amount = 3,
					Time = new Vector2(8f, 20f),
					Speed = new Vector2(3f, 6f)
				},
				Bonus = new LevelSettings{
					Amount = 3,
					Time = new Vector2(15f, 30f),
					Speed = new Vector2(2.5f, 6f)
				},

                SkyColor1 = new Color32(200, 244, 255, 255),
                SkyColor2 = new Color32(135, 224, 244, 255),

				Speed = new SpeedSettings{
					Background = 3f,
					Trees = 2f,
					Mountains = 1f,
					Clouds = 1.5f
				}
			},
			
            new Level{
                Time = 2.9f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(4.8f, 13.4f),
                    Speed = new Vector2(4.3f, 9.1f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(5.7f, 9.6f),
                    Speed = new Vector2(3.6f, 3.6f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.9f, 9.7f),
                    Speed = new Vector2(3.2f, 5.4f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(8.4f, 20.5f),
                    Speed = new Vector2(3.6f, 7f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(15.3f, 30.5f),
                    Speed = new Vector2(3.1f, 7f)
                },

                SkyColor1 = new Color32(216, 243, 247, 255),
                SkyColor2 = new Color32(173, 222, 220, 255),

                Speed = new SpeedSettings{
                    Background = 3.6f,
                    Trees = 2.6f,
                    Mountains = 1.6f,
                    Clouds = 2f
                }
            },
            
			new Level{
                Time = 3.4f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(4.7f, 13.1f),
                    Speed = new Vector2(4.5f, 9.7f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(5.6f, 9.4f),
                    Speed = new Vector2(3.9f, 3.9f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.9f, 9.5f),
                    Speed = new Vector2(3.3f, 5.5f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(8.5f, 20.8f),
                    Speed = new Vector2(3.8f, 7.4f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(15.4f, 30.8f),
                    Speed = new Vector2(3.4f, 7.4f)
                },

                SkyColor1 = new Color32(224, 243, 243, 255),
                SkyColor2 = new Color32(192, 221, 208, 255),

                Speed = new SpeedSettings{
                    Background = 3.9f,
                    Trees = 2.8f,
                    Mountains = 1.8f,
                    Clouds = 2.2f
                }
            },

            new Level{
                Time = 3.8f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(4.6f, 12.8f),
                    Speed = new Vector2(4.6f, 10.2f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(5.5f, 9.2f),
                    Speed = new Vector2(4.2f, 4.2f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.8f, 9.3f),
                    Speed = new Vector2(3.4f, 5.7f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(8.7f, 21f),
                    Speed = new Vector2(4.1f, 7.9f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(15.5f, 31f),
                    Speed = new Vector2(3.8f, 7.9f)
                },

                SkyColor1 = new Color32(232, 242, 239, 255),
                SkyColor2 = new Color32(210, 219, 195, 255),

                Speed = new SpeedSettings{
                    Background = 4.2f,
                    Trees = 3.1f,
                    Mountains = 2.1f,
                    Clouds = 2.5f
                }
            },

            new Level{
                Time = 4.3f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(4.4f, 12.5f),
                    Speed = new Vector2(4.8f, 10.8f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(5.3f, 9f),
                    Speed = new Vector2(4.5f, 4.5f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.8f, 9.1f),
                    Speed = new Vector2(3.5f, 5.9f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(8.9f, 21.3f),
                    Speed = new Vector2(4.4f, 8.4f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(15.6f, 31.3f),
                    Speed = new Vector2(4.1f, 8.4f)
                },

                SkyColor1 = new Color32(248, 241, 231, 255),
                SkyColor2 = new Color32(248, 217, 171, 255),

                Speed = new SpeedSettings{
                    Background = 4.5f,
                    Trees = 3.4f,
                    Mountains = 2.4f,
                    Clouds = 2.7f
                }
            },

            new Level{
                Time = 4.7f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(4.3f, 12.2f),
                    Speed = new Vector2(4.9f, 11.3f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(5.2f, 8.8f),
                    Speed = new Vector2(4.8f, 4.8f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.7f, 9f),
                    Speed = new Vector2(3.6f, 6.1f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(9.1f, 21.5f),
                    Speed = new Vector2(4.7f, 8.9f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(15.8f, 31.5f),
                    Speed = new Vector2(4.4f, 8.9f)
                },

                SkyColor1 = new Color32(227, 233, 231, 255),
                SkyColor2 = new Color32(191, 191, 170, 255),

                Speed = new SpeedSettings{
                    Background = 4.8f,
                    Trees = 3.7f,
                    Mountains = 2.7f,
                    Clouds = 2.9f
                }
            },

            new Level{
                Time = 5.2f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(4.2f, 11.9f),
                    Speed = new Vector2(5.1f, 11.9f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(5f, 8.6f),
                    Speed = new Vector2(5.1f, 5.1f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.7f, 8.8f),
                    Speed = new Vector2(3.7f, 6.2f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(9.2f, 21.8f),
                    Speed = new Vector2(4.9f, 9.3f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(15.9f, 31.8f),
                    Speed = new Vector2(4.7f, 9.3f)
                },

                SkyColor1 = new Color32(216, 229, 231, 255),
                SkyColor2 = new Color32(162, 179, 169, 255),

                Speed = new SpeedSettings{
                    Background = 5.1f,
                    Trees = 3.9f,
                    Mountains = 2.9f,
                    Clouds = 3.2f
                }
            },

            new Level{
                Time = 5.6f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(4.1f, 11.6f),
                    Speed = new Vector2(5.2f, 12.4f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(4.9f, 8.4f),
                    Speed = new Vector2(5.4f, 5.4f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.6f, 8.6f),
                    Speed = new Vector2(3.8f, 6.4f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(9.4f, 22f),
                    Speed = new Vector2(5.2f, 9.8f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(16f, 32f),
                    Speed = new Vector2(5f, 9.8f)
                },

                SkyColor1 = new Color32(205, 224, 230, 255),
                SkyColor2 = new Color32(133, 166, 168, 255),

                Speed = new SpeedSettings{
                    Background = 5.4f,
                    Trees = 4.2f,
                    Mountains = 3.2f,
                    Clouds = 3.4f
                }
            },

            new Level{
                Time = 6.1f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(4f, 11.3f),
                    Speed = new Vector2(5.4f, 13f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(4.8f, 8.2f),
                    Speed = new Vector2(5.7f, 5.7f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.6f, 8.4f),
                    Speed = new Vector2(3.9f, 6.6f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(9.6f, 22.3f),
                    Speed = new Vector2(5.5f, 10.3f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(16.1f, 32.3f),
                    Speed = new Vector2(5.3f, 10.3f)
                },

                SkyColor1 = new Color32(184, 216, 230, 255),
                SkyColor2 = new Color32(76, 140, 167, 255),

                Speed = new SpeedSettings{
                    Background = 5.7f,
                    Trees = 4.5f,
                    Mountains = 3.5f,
                    Clouds = 3.6f
                }
            },

            new Level{
                Time = 6.5f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(3.9f, 11f),
                    Speed = new Vector2(5.5f, 13.5f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(4.6f, 8f),
                    Speed = new Vector2(6f, 6f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.5f, 8.3f),
                    Speed = new Vector2(4f, 6.8f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(9.8f, 22.5f),
                    Speed = new Vector2(5.8f, 10.8f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(16.3f, 32.5f),
                    Speed = new Vector2(5.6f, 10.8f)
                },

                SkyColor1 = new Color32(193, 222, 230, 255),
                SkyColor2 = new Color32(104, 169, 180, 255),

                Speed = new SpeedSettings{
                    Background = 6f,
                    Trees = 4.8f,
                    Mountains = 3.8f,
                    Clouds = 3.9f
                }
            },

            new Level{
                Time = 7f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(3.8f, 10.7f),
                    Speed = new Vector2(5.7f, 14.1f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(4.5f, 7.8f),
                    Speed = new Vector2(6.3f, 6.3f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.5f, 8.1f),
                    Speed = new Vector2(4.1f, 6.9f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(9.9f, 22.8f),
                    Speed = new Vector2(6f, 11.2f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(16.4f, 32.8f),
                    Speed = new Vector2(5.9f, 11.2f)
                },

                SkyColor1 = new Color32(198, 225, 230, 255),
                SkyColor2 = new Color32(118, 184, 187, 255),

                Speed = new SpeedSettings{
                    Background = 6.3f,
                    Trees = 5f,
                    Mountains = 4f,
                    Clouds = 4.1f
                }
            },

            new Level{
                Time = 7.4f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(3.7f, 10.4f),
                    Speed = new Vector2(5.8f, 14.6f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(4.4f, 7.6f),
                    Speed = new Vector2(6.6f, 6.6f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.4f, 7.9f),
                    Speed = new Vector2(4.2f, 7.1f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(10.1f, 23f),
                    Speed = new Vector2(6.3f, 11.7f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(16.5f, 33f),
                    Speed = new Vector2(6.3f, 11.7f)
                },

                SkyColor1 = new Color32(202, 228, 229, 255),
                SkyColor2 = new Color32(131, 198, 194, 255),

                Speed = new SpeedSettings{
                    Background = 6.6f,
                    Trees = 5.3f,
                    Mountains = 4.3f,
                    Clouds = 4.4f
                }
            },

            new Level{
                Time = 7.9f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(3.5f, 10.1f),
                    Speed = new Vector2(6f, 15.2f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(4.2f, 7.4f),
                    Speed = new Vector2(6.9f, 6.9f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.4f, 7.7f),
                    Speed = new Vector2(4.3f, 7.3f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(10.3f, 23.3f),
                    Speed = new Vector2(6.6f, 12.2f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(16.6f, 33.3f),
                    Speed = new Vector2(6.6f, 12.2f)
                },

                SkyColor1 = new Color32(211, 234, 229, 255),
                SkyColor2 = new Color32(159, 227, 207, 255),

                Speed = new SpeedSettings{
                    Background = 6.9f,
                    Trees = 5.6f,
                    Mountains = 4.6f,
                    Clouds = 4.6f
                }
            },

            new Level{
                Time = 8.3f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(3.4f, 9.8f),
                    Speed = new Vector2(6.1f, 15.7f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(4.1f, 7.2f),
                    Speed = new Vector2(7.2f, 7.2f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.3f, 7.6f),
                    Speed = new Vector2(4.4f, 7.5f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(10.5f, 23.5f),
                    Speed = new Vector2(6.9f, 12.7f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(16.8f, 33.5f),
                    Speed = new Vector2(6.9f, 12.7f)
                },

                SkyColor1 = new Color32(226, 238, 232, 255),
                SkyColor2 = new Color32(191, 227, 206, 255),

                Speed = new SpeedSettings{
                    Background = 7.2f,
                    Trees = 5.9f,
                    Mountains = 4.9f,
                    Clouds = 4.8f
                }
            },

            new Level{
                Time = 8.8f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(3.3f, 9.5f),
                    Speed = new Vector2(6.3f, 16.3f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(3.9f, 7f),
                    Speed = new Vector2(7.5f, 7.5f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.3f, 7.4f),
                    Speed = new Vector2(4.5f, 7.6f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(10.6f, 23.8f),
                    Speed = new Vector2(7.1f, 13.1f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(16.9f, 33.8f),
                    Speed = new Vector2(7.2f, 13.1f)
                },

                SkyColor1 = new Color32(233, 240, 233, 255),
                SkyColor2 = new Color32(207, 227, 206, 255),

                Speed = new SpeedSettings{
                    Background = 7.5f,
                    Trees = 6.1f,
                    Mountains = 5.1f,
                    Clouds = 5.1f
                }
            },

            new Level{
                Time = 9.2f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(3.2f, 9.2f),
                    Speed = new Vector2(6.4f, 16.8f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(3.8f, 6.8f),
                    Speed = new Vector2(7.8f, 7.8f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.2f, 7.2f),
                    Speed = new Vector2(4.6f, 7.8f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(10.8f, 24f),
                    Speed = new Vector2(7.4f, 13.6f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(17f, 34f),
                    Speed = new Vector2(7.5f, 13.6f)
                },

                SkyColor1 = new Color32(240, 241, 234, 255),
                SkyColor2 = new Color32(223, 226, 205, 255),

                Speed = new SpeedSettings{
                    Background = 7.8f,
                    Trees = 6.4f,
                    Mountains = 5.4f,
                    Clouds = 5.3f
                }
            },

            new Level{
                Time = 9.7f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(3.1f, 8.9f),
                    Speed = new Vector2(6.6f, 17.4f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(3.7f, 6.6f),
                    Speed = new Vector2(8.1f, 8.1f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.2f, 7f),
                    Speed = new Vector2(4.7f, 8f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(11f, 24.3f),
                    Speed = new Vector2(7.7f, 14.1f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(17.1f, 34.3f),
                    Speed = new Vector2(7.8f, 14.1f)
                },

                SkyColor1 = new Color32(255, 245, 237, 255),
                SkyColor2 = new Color32(255, 226, 204, 255),

                Speed = new SpeedSettings{
                    Background = 8.1f,
                    Trees = 6.7f,
                    Mountains = 5.7f,
                    Clouds = 5.5f
                }
            },

            new Level{
                Time = 10.1f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(3f, 8.6f),
                    Speed = new Vector2(6.7f, 17.9f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(3.5f, 6.4f),
                    Speed = new Vector2(8.4f, 8.4f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.1f, 6.9f),
                    Speed = new Vector2(4.8f, 8.2f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(11.2f, 24.5f),
                    Speed = new Vector2(8f, 14.6f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(17.3f, 34.5f),
                    Speed = new Vector2(8.1f, 14.6f)
                },

                SkyColor1 = new Color32(237, 245, 243, 255),
                SkyColor2 = new Color32(215, 225, 217, 255),

                Speed = new SpeedSettings{
                    Background = 8.4f,
                    Trees = 7f,
                    Mountains = 6f,
                    Clouds = 5.8f
                }
            },

            new Level{
                Time = 10.6f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.9f, 8.3f),
                    Speed = new Vector2(6.9f, 18.5f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(3.4f, 6.2f),
                    Speed = new Vector2(8.7f, 8.7f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.1f, 6.7f),
                    Speed = new Vector2(4.9f, 8.3f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(11.3f, 24.8f),
                    Speed = new Vector2(8.2f, 15f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(17.4f, 34.8f),
                    Speed = new Vector2(8.4f, 15f)
                },

                SkyColor1 = new Color32(228, 245, 246, 255),
                SkyColor2 = new Color32(195, 225, 224, 255),

                Speed = new SpeedSettings{
                    Background = 8.7f,
                    Trees = 7.2f,
                    Mountains = 6.2f,
                    Clouds = 6f
                }
            },

            new Level{
                Time = 11f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.8f, 8f),
                    Speed = new Vector2(7f, 19f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(3.3f, 6f),
                    Speed = new Vector2(9f, 9f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2f, 6.5f),
                    Speed = new Vector2(5f, 8.5f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(11.5f, 25f),
                    Speed = new Vector2(8.5f, 15.5f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(17.5f, 35f),
                    Speed = new Vector2(8.8f, 15.5f)
                },

                SkyColor1 = new Color32(218, 244, 249, 255),
                SkyColor2 = new Color32(175, 225, 231, 255),

                Speed = new SpeedSettings{
                    Background = 9f,
                    Trees = 7.5f,
                    Mountains = 6.5f,
                    Clouds = 6.3f
                }
            },

            new Level{
                Time = 11.5f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.6f, 7.7f),
                    Speed = new Vector2(7.2f, 19.6f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(3.1f, 5.8f),
                    Speed = new Vector2(9.3f, 9.3f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2f, 6.3f),
                    Speed = new Vector2(5.1f, 8.7f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(11.7f, 25.3f),
                    Speed = new Vector2(8.8f, 16f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(17.6f, 35.3f),
                    Speed = new Vector2(9.1f, 16f)
                },

                SkyColor1 = new Color32(200, 244, 255, 255),
                SkyColor2 = new Color32(135, 224, 244, 255),

                Speed = new SpeedSettings{
                    Background = 9.3f,
                    Trees = 7.8f,
                    Mountains = 6.8f,
                    Clouds = 6.5f
                }
            },

            new Level{
                Time = 11.9f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.5f, 7.4f),
                    Speed = new Vector2(7.3f, 20.1f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(3f, 5.6f),
                    Speed = new Vector2(9.6f, 9.6f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.9f, 6.2f),
                    Speed = new Vector2(5.2f, 8.9f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(11.9f, 25.5f),
                    Speed = new Vector2(9.1f, 16.5f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(17.8f, 35.5f),
                    Speed = new Vector2(9.4f, 16.5f)
                },

                SkyColor1 = new Color32(216, 243, 247, 255),
                SkyColor2 = new Color32(173, 222, 220, 255),

                Speed = new SpeedSettings{
                    Background = 9.6f,
                    Trees = 8.1f,
                    Mountains = 7.1f,
                    Clouds = 6.7f
                }
            },

            new Level{
                Time = 12.4f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.4f, 7.1f),
                    Speed = new Vector2(7.5f, 20.7f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(2.8f, 5.4f),
                    Speed = new Vector2(9.9f, 9.9f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.9f, 6f),
                    Speed = new Vector2(5.3f, 9f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(12f, 25.8f),
                    Speed = new Vector2(9.3f, 16.9f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(17.9f, 35.8f),
                    Speed = new Vector2(9.7f, 16.9f)
                },

                SkyColor1 = new Color32(224, 243, 243, 255),
                SkyColor2 = new Color32(192, 221, 208, 255),

                Speed = new SpeedSettings{
                    Background = 9.9f,
                    Trees = 8.3f,
                    Mountains = 7.3f,
                    Clouds = 7f
                }
            },

            new Level{
                Time = 12.8f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.3f, 6.8f),
                    Speed = new Vector2(7.6f, 21.2f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(2.7f, 5.2f),
                    Speed = new Vector2(10.2f, 10.2f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.8f, 5.8f),
                    Speed = new Vector2(5.4f, 9.2f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(12.2f, 26f),
                    Speed = new Vector2(9.6f, 17.4f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(18f, 36f),
                    Speed = new Vector2(10f, 17.4f)
                },

                SkyColor1 = new Color32(232, 242, 239, 255),
                SkyColor2 = new Color32(210, 219, 195, 255),

                Speed = new SpeedSettings{
                    Background = 10.2f,
                    Trees = 8.6f,
                    Mountains = 7.6f,
                    Clouds = 7.2f
                }
            },

            new Level{
                Time = 13.3f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.2f, 6.5f),
                    Speed = new Vector2(7.8f, 21.8f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(2.6f, 5f),
                    Speed = new Vector2(10.5f, 10.5f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.8f, 5.6f),
                    Speed = new Vector2(5.5f, 9.4f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(12.4f, 26.3f),
                    Speed = new Vector2(9.9f, 17.9f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(18.1f, 36.3f),
                    Speed = new Vector2(10.3f, 17.9f)
                },

                SkyColor1 = new Color32(248, 241, 231, 255),
                SkyColor2 = new Color32(248, 217, 171, 255),

                Speed = new SpeedSettings{
                    Background = 10.5f,
                    Trees = 8.9f,
                    Mountains = 7.9f,
                    Clouds = 7.4f
                }
            },

            new Level{
                Time = 13.7f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2.1f, 6.2f),
                    Speed = new Vector2(7.9f, 22.3f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(2.4f, 4.8f),
                    Speed = new Vector2(10.8f, 10.8f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.7f, 5.5f),
                    Speed = new Vector2(5.6f, 9.6f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(12.6f, 26.5f),
                    Speed = new Vector2(10.2f, 18.4f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(18.3f, 36.5f),
                    Speed = new Vector2(10.6f, 18.4f)
                },

                SkyColor1 = new Color32(227, 233, 231, 255),
                SkyColor2 = new Color32(191, 191, 170, 255),

                Speed = new SpeedSettings{
                    Background = 10.8f,
                    Trees = 9.2f,
                    Mountains = 8.2f,
                    Clouds = 7.7f
                }
            },

            new Level{
                Time = 14.2f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(2f, 5.9f),
                    Speed = new Vector2(8.1f, 22.9f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(2.3f, 4.6f),
                    Speed = new Vector2(11.1f, 11.1f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.7f, 5.3f),
                    Speed = new Vector2(5.7f, 9.7f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(12.7f, 26.8f),
                    Speed = new Vector2(10.4f, 18.8f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(18.4f, 36.8f),
                    Speed = new Vector2(10.9f, 18.8f)
                },

                SkyColor1 = new Color32(216, 229, 231, 255),
                SkyColor2 = new Color32(162, 179, 169, 255),

                Speed = new SpeedSettings{
                    Background = 11.1f,
                    Trees = 9.4f,
                    Mountains = 8.4f,
                    Clouds = 7.9f
                }
            },

            new Level{
                Time = 14.6f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.9f, 5.6f),
                    Speed = new Vector2(8.2f, 23.4f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(2.2f, 4.4f),
                    Speed = new Vector2(11.4f, 11.4f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.6f, 5.1f),
                    Speed = new Vector2(5.8f, 9.9f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(12.9f, 27f),
                    Speed = new Vector2(10.7f, 19.3f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(18.5f, 37f),
                    Speed = new Vector2(11.3f, 19.3f)
                },

                SkyColor1 = new Color32(205, 224, 230, 255),
                SkyColor2 = new Color32(133, 166, 168, 255),

                Speed = new SpeedSettings{
                    Background = 11.4f,
                    Trees = 9.7f,
                    Mountains = 8.7f,
                    Clouds = 8.2f
                }
            },

            new Level{
                Time = 15.1f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.7f, 5.3f),
                    Speed = new Vector2(8.4f, 24f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(2f, 4.2f),
                    Speed = new Vector2(11.7f, 11.7f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.6f, 4.9f),
                    Speed = new Vector2(5.9f, 10.1f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(13.1f, 27.3f),
                    Speed = new Vector2(11f, 19.8f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(18.6f, 37.3f),
                    Speed = new Vector2(11.6f, 19.8f)
                },

                SkyColor1 = new Color32(184, 216, 230, 255),
                SkyColor2 = new Color32(76, 140, 167, 255),

                Speed = new SpeedSettings{
                    Background = 11.7f,
                    Trees = 10f,
                    Mountains = 9f,
                    Clouds = 8.4f
                }
            },

            new Level{
                Time = 15.5f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.6f, 5f),
                    Speed = new Vector2(8.5f, 24.5f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(1.9f, 4f),
                    Speed = new Vector2(12f, 12f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.5f, 4.8f),
                    Speed = new Vector2(6f, 10.3f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(13.3f, 27.5f),
                    Speed = new Vector2(11.3f, 20.3f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(18.8f, 37.5f),
                    Speed = new Vector2(11.9f, 20.3f)
                },

                SkyColor1 = new Color32(193, 222, 230, 255),
                SkyColor2 = new Color32(104, 169, 180, 255),

                Speed = new SpeedSettings{
                    Background = 12f,
                    Trees = 10.3f,
                    Mountains = 9.3f,
                    Clouds = 8.6f
                }
            },

            new Level{
                Time = 16f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.5f, 4.7f),
                    Speed = new Vector2(8.7f, 25.1f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(1.7f, 3.8f),
                    Speed = new Vector2(12.3f, 12.3f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.5f, 4.6f),
                    Speed = new Vector2(6.1f, 10.4f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(13.4f, 27.8f),
                    Speed = new Vector2(11.5f, 20.7f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(18.9f, 37.8f),
                    Speed = new Vector2(12.2f, 20.7f)
                },

                SkyColor1 = new Color32(198, 225, 230, 255),
                SkyColor2 = new Color32(118, 184, 187, 255),

                Speed = new SpeedSettings{
                    Background = 12.3f,
                    Trees = 10.5f,
                    Mountains = 9.5f,
                    Clouds = 8.9f
                }
            },

            new Level{
                Time = 16.4f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.4f, 4.4f),
                    Speed = new Vector2(8.8f, 25.6f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(1.6f, 3.6f),
                    Speed = new Vector2(12.6f, 12.6f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.4f, 4.4f),
                    Speed = new Vector2(6.2f, 10.6f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(13.6f, 28f),
                    Speed = new Vector2(11.8f, 21.2f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(19f, 38f),
                    Speed = new Vector2(12.5f, 21.2f)
                },

                SkyColor1 = new Color32(202, 228, 229, 255),
                SkyColor2 = new Color32(131, 198, 194, 255),

                Speed = new SpeedSettings{
                    Background = 12.6f,
                    Trees = 10.8f,
                    Mountains = 9.8f,
                    Clouds = 9.1f
                }
            },

            new Level{
                Time = 16.9f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.3f, 4.1f),
                    Speed = new Vector2(9f, 26.2f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(1.5f, 3.4f),
                    Speed = new Vector2(12.9f, 12.9f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.4f, 4.2f),
                    Speed = new Vector2(6.3f, 10.8f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(13.8f, 28.3f),
                    Speed = new Vector2(12.1f, 21.7f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(19.1f, 38.3f),
                    Speed = new Vector2(12.8f, 21.7f)
                },

                SkyColor1 = new Color32(211, 234, 229, 255),
                SkyColor2 = new Color32(159, 227, 207, 255),

                Speed = new SpeedSettings{
                    Background = 12.9f,
                    Trees = 11.1f,
                    Mountains = 10.1f,
                    Clouds = 9.3f
                }
            },

            new Level{
                Time = 17.3f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.2f, 3.8f),
                    Speed = new Vector2(9.1f, 26.7f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(1.3f, 3.2f),
                    Speed = new Vector2(13.2f, 13.2f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.3f, 4.1f),
                    Speed = new Vector2(6.4f, 11f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(14f, 28.5f),
                    Speed = new Vector2(12.4f, 22.2f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(19.3f, 38.5f),
                    Speed = new Vector2(13.1f, 22.2f)
                },

                SkyColor1 = new Color32(226, 238, 232, 255),
                SkyColor2 = new Color32(191, 227, 206, 255),

                Speed = new SpeedSettings{
                    Background = 13.2f,
                    Trees = 11.4f,
                    Mountains = 10.4f,
                    Clouds = 9.6f
                }
            },

            new Level{
                Time = 17.8f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.1f, 3.5f),
                    Speed = new Vector2(9.3f, 27.3f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(1.2f, 3f),
                    Speed = new Vector2(13.5f, 13.5f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.3f, 3.9f),
                    Speed = new Vector2(6.5f, 11.1f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(14.1f, 28.8f),
                    Speed = new Vector2(12.6f, 22.6f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(19.4f, 38.8f),
                    Speed = new Vector2(13.4f, 22.6f)
                },

                SkyColor1 = new Color32(233, 240, 233, 255),
                SkyColor2 = new Color32(207, 227, 206, 255),

                Speed = new SpeedSettings{
                    Background = 13.5f,
                    Trees = 11.6f,
                    Mountains = 10.6f,
                    Clouds = 9.8f
                }
            },

            new Level{
                Time = 18.2f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1f, 3.2f),
                    Speed = new Vector2(9.4f, 27.8f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(1.1f, 2.8f),
                    Speed = new Vector2(13.8f, 13.8f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.2f, 3.7f),
                    Speed = new Vector2(6.6f, 11.3f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(14.3f, 29f),
                    Speed = new Vector2(12.9f, 23.1f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(19.5f, 39f),
                    Speed = new Vector2(13.8f, 23.1f)
                },

                SkyColor1 = new Color32(240, 241, 234, 255),
                SkyColor2 = new Color32(223, 226, 205, 255),

                Speed = new SpeedSettings{
                    Background = 13.8f,
                    Trees = 11.9f,
                    Mountains = 10.9f,
                    Clouds = 10.1f
                }
            },

            new Level{
                Time = 18.7f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(0.8f, 2.9f),
                    Speed = new Vector2(9.6f, 28.4f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(0.9f, 2.6f),
                    Speed = new Vector2(14.1f, 14.1f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.2f, 3.5f),
                    Speed = new Vector2(6.7f, 11.5f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(14.5f, 29.3f),
                    Speed = new Vector2(13.2f, 23.6f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(19.6f, 39.3f),
                    Speed = new Vector2(14.1f, 23.6f)
                },

                SkyColor1 = new Color32(255, 245, 237, 255),
                SkyColor2 = new Color32(255, 226, 204, 255),

                Speed = new SpeedSettings{
                    Background = 14.1f,
                    Trees = 12.2f,
                    Mountains = 11.2f,
                    Clouds = 10.3f
                }
            },

            new Level{
                Time = 19.1f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(0.7f, 2.6f),
                    Speed = new Vector2(9.7f, 28.9f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(0.8f, 2.4f),
                    Speed = new Vector2(14.4f, 14.4f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.1f, 3.4f),
                    Speed = new Vector2(6.8f, 11.7f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(14.7f, 29.5f),
                    Speed = new Vector2(13.5f, 24.1f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(19.8f, 39.5f),
                    Speed = new Vector2(14.4f, 24.1f)
                },

                SkyColor1 = new Color32(237, 245, 243, 255),
                SkyColor2 = new Color32(215, 225, 217, 255),

                Speed = new SpeedSettings{
                    Background = 14.4f,
                    Trees = 12.5f,
                    Mountains = 11.5f,
                    Clouds = 10.5f
                }
            },

            new Level{
                Time = 19.6f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(0.6f, 2.3f),
                    Speed = new Vector2(9.9f, 29.5f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(0.6f, 2.2f),
                    Speed = new Vector2(14.7f, 14.7f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1.1f, 3.2f),
                    Speed = new Vector2(6.9f, 11.8f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(14.8f, 29.8f),
                    Speed = new Vector2(13.7f, 24.5f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(19.9f, 39.8f),
                    Speed = new Vector2(14.7f, 24.5f)
                },

                SkyColor1 = new Color32(228, 245, 246, 255),
                SkyColor2 = new Color32(195, 225, 224, 255),

                Speed = new SpeedSettings{
                    Background = 14.7f,
                    Trees = 12.7f,
                    Mountains = 11.7f,
                    Clouds = 10.8f
                }
            },

            new Level{
                Time = 20f,
                Birds = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(0.5f, 2f),
                    Speed = new Vector2(10f, 30f)
                },
                Mills = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(0.5f, 2f),
                    Speed = new Vector2(15f, 15f)
                },
                Balloons = new LevelSettings{
                    Amount = 4,
                    Time = new Vector2(1f, 3f),
                    Speed = new Vector2(7f, 12f)
                },
                Coins = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(15f, 30f),
                    Speed = new Vector2(14f, 25f)
                },
                Bonus = new LevelSettings{
                    Amount = 3,
                    Time = new Vector2(20f, 40f),
                    Speed = new Vector2(15f, 25f)
                },

                SkyColor1 = new Color32(218, 244, 249, 255),
                SkyColor2 = new Color32(175, 225, 231, 255),

                Speed = new SpeedSettings{
                    Background = 15f,
                    Trees = 13f,
                    Mountains = 12f,
                    Clouds = 11f
                }
            }
		};

		// Read after the list is built, so the next-stage unlock check in FixedUpdate stops at the
		// real number of stages.
		MaxLevels = levels.Count;
		
		// Each lookup needs an active object with exactly this name. If the object is missing, the
		// call throws here in Awake. If the object exists but lacks the component, the field is
		// left empty and the failure appears later in SelectLevel or Factor.
		sSky = GameObject.Find("Sky").GetComponent<Sky>();
		sClouds = GameObject.Find("Clouds").GetComponent<CloudGenerator>();
		// Mountains and Trees share the BackgroundMover type. They differ only in the object they
		// are found on and the speed SelectLevel assigns them.
		sMountains = GameObject.Find("Mountains").GetComponent<BackgroundMover>();
		sTrees = GameObject.Find("Trees").GetComponent<BackgroundMover>();
		sGround = GameObject.Find("Ground").GetComponent<Ground>();
		sCoins = GameObject.Find("Coins").GetComponent<CoinGenerator>();
		sBonus = GameObject.Find("Bonus").GetComponent<BonusGenerator>();
		sMills = GameObject.Find("Mills").GetComponent<MillsGenerator>();
		sBalloons = GameObject.Find("Balloons").GetComponent<BalloonGenerator>();
		sBirdsGenerator = GameObject.Find("Birds").GetComponent<BirdsGenerator>();
	}

	/// <summary>
	/// Applies the one-based stage levelNum to the scene. A value below 1 or above the table count
	/// makes the list indexer throw ArgumentOutOfRangeException before anything changes. The clock
	/// stamp lives in Start, so elapsed time keeps counting from the first load even if this is
	/// called again.
	/// </summary>
	public void SelectLevel(int levelNum)
	{
		Level l = levels[levelNum - 1];


		// Converts minutes to seconds; for example, the second entry's 2.9 gives 174 seconds.
		currentLevelTimeout = l.Time * 60;

		// Clears any speed multiplier left from the previous stage.
		Factor(1f, false);
		
		sSky.startColor = l.SkyColor1;
		sSky.endColor = l.SkyColor2;
		// Called after both colours are assigned, so it runs with the new pair in place.
		sSky.Refresh();

		// Positive magnitudes become velocities along negative x. For the first entry, clouds get
		// (-1.5, 0, 0), mountains (-1, 0, 0), trees (-2, 0, 0) and ground (-3, 0, 0).
		sClouds.speed = new Vector3(-l.Speed.Clouds, 0, 0);
		sMountains.speed = new Vector3(-l.Speed.Mountains, 0, 0);
		sTrees.speed = new Vector3(-l.Speed.Trees, 0, 0);
		sfeather = new Vector3(-l.Speed.Trees, 0, 0);
		sGround.speed = new Vector3(-l.Speed.Background, 0, 0);

		// Each generator receives its new values before its Reset call, so Reset runs with this
		// stage's settings already in place.
		sCoins.time = l.Coins.Time;
		sCoins.speed = l.Coins.Speed;
		sCoins.Reset();

		sBonus.time = l.Bonus.Time;
		sBonus.speed = l.Bonus.Speed;
		sBonus.Reset();
		
		sMills.time = l.Mills.Time;
		// Mills take the negated Background magnitude as a single number, the same magnitude the
		// ground uses, rather than a pair from their own block. For the first entry this is -3.
		sMills.speed = -l.Speed.Background;
		sMills.Reset();
		
		sBalloons.time = l.Balloons.Time;
		// Both components of the balloon pair are negated, so the first entry's (3, 5) arrives as
		// (-3, -5). Coins, bonus and birds get their pairs unchanged.
		sBalloons.speed = l.Balloons.Speed * -1;
		sBalloons.Reset();
		
		sBirdsGenerator.time = l.Birds.Time;
		sBirdsGenerator.speed = l.Birds.Speed;
		sBirdsGenerator.Reset();

        // The text uses the static NextLevel rather than levelNum. Start passes NextLevel, so the
        // two agree on that path.
        LevelText.GetComponent<Text>().text = string.Format("Level {0}", NextLevel);
        LevelText.SetActive(true);
        // Reset to fully opaque white, so a label left faded by an earlier countdown shows again
        // before FixedUpdate writes its own alpha.
        LevelText.GetComponent<Text>().color = Color.white;
		// Full opacity and a 100-step wait restart the countdown that FixedUpdate runs while
		// LevelWarmupWait is true.
		alpha = 255;
		delay = 100;

		// Re-arms the one-shot ad request for the stage just applied.
		levelCompleteAdLoaded = false;
	}

	/// <summary>
	/// Unity calls this after the Awake of every object active at scene load, so the cached
	/// components are ready. The clock is stamped before the stage is applied, so the stage
	/// duration and the elapsed time start together.
	/// </summary>
	void Start()
	{
		currentLevelLoadTime = Time.time;
		SelectLevel(NextLevel);
	}
	
	/// <summary>
	/// Runs once per physics step and handles four independent jobs in order: label countdown,
	/// bonus expiry, the one-shot ad request and stage completion. The first counts fixed steps and
	/// the second uses Time.fixedTime, while the last two measure Time.time against the stamp taken
	/// in Start.
	/// </summary>
	void FixedUpdate()
	{
        if (LevelWarmupWait)
        {
            // Starting from delay 100, the test runs before the decrement. Delay is therefore
            // first below 40 on the 62nd fixed step, which clears WarmupWait while the label is
            // still fully opaque.
            if (delay < 40 && WarmupWait)
            {
                WarmupWait = false;
            }
            // The wait lasts 100 steps: the 100th step takes delay from 1 to 0, and the fade
            // begins on the 101st.
            if (delay > 0)
            {
                delay--;
            }
            else
            {
                // The colour is written before alpha is lowered, so the first fade step still
                // draws 255. Alpha never goes below 5 here, so the byte cast cannot wrap.
                LevelText.GetComponent<Text>().color = new Color32(255, 255, 255, (byte)alpha);
                // Starting from 255 in steps of 10, the label is drawn at 26 opacities, from 255
                // down to 5. The step that draws 5 hides the label and ends the warm-up, 126 fixed
                // steps after SelectLevel.
                if (alpha >= 10)
                {
                    alpha -= 10;
                }
                else
                {
                    LevelText.SetActive(false);
                    LevelWarmupWait = false;
                }
            }
		
		}
		// Ends a timed bonus once BonusTimeout seconds of fixed time have passed since the latest
		// Factor call that started it. For a plain bonus this is 15 seconds; for the special one
		// it is 20.79.
		if (factorCheck && Time.fixedTime - factorTimeout > BonusTimeout)
		{
			// Visuals and music are only undone for the special bonus, and only while play is not
			// frozen. After a completed or failed stage, this leaves the end-of-stage music
			// playing and skips the "frog" lookup, which the failure path defeats by renaming that
			// object.
			if (ScoreCounter.GodMode && !LevelFreeze) {
				LevelFanfare.SetActive(false);
				GameObject.Find("frog").transform.GetChild(0).gameObject.SetActive(false);
				mainCamera.GetComponent<MusicBox>().RestoreMusic();
			}
			// GodMode is cleared before the Factor call, because Factor returns at once while it
			// is set. In the reverse order the boosted multiplier would stay in place.
			ScoreCounter.GodMode = false;
			// Puts every scroller, generator and the score counter back to factor 1, and
			// BonusTimeout back to 15.
			Factor(1f, false);
			factorCheck = false;
		}

		// Fires once per stage, 30 seconds before the end; for a 120 second stage, this is the
		// first fixed step after 90 seconds. For a stage shorter than 30 seconds the threshold
		// would be negative, and it would fire on the first step.
		if (Time.time - currentLevelLoadTime > (currentLevelTimeout - 30f) && !levelCompleteAdLoaded) {
			levelCompleteAdLoaded = true;
			Ads.DownloadAd();
		}

		// Completes the stage once the clock passes the stage length. The loading guard limits
		// this to one run and blocks it entirely after LevelFailedTrigger has run.
		if (Time.time - currentLevelLoadTime > currentLevelTimeout && !loading) {
			// Raised before anything else so that, from this step on, the bonus-expiry branch
			// leaves the victory music and the panel alone.
			LevelFreeze = true;
			mainCamera.GetComponent<MusicBox>().ChangeMusic(MusicBox.VICTORY_THEME);
			loading = true;
			LevelComplete.SetActive(true);

			// The failure path makes the same call, and loading lets only one path run, so each
			// play counts once whichever way it ends.
			Achievements.IncreaseGamesPlayed();
			Achievements.UnlockLevelComplete(NextLevel);

			// Read before any write, so the comparisons below use the record saved by earlier
			// plays.
			int prevLevel = LevelSelect.GetLevelStatus(NextLevel);

			// Stars follow remaining lives: more than 2 gives 3 stars, more than 1 but not more
			// than 2 gives 2, and anything else gives 1. Three stars is saved unconditionally,
			// while lower grades are saved only when they beat the stored value. A stage saved at
			// 3 stars and finished with 2 lives keeps its 3 but still plays the 2-star animation.
			if (ScoreCounter.Lives > 2)
			{
				LevelSelect.SetLevelStatus(NextLevel, 3);
				// Each trigger name must match a parameter in the panel's Animator controller.
				LevelComplete.GetComponent<Animator>().SetTrigger("3star");
			}
			else if (ScoreCounter.Lives > 1)
			{
				// A stored 2 or 3 is kept, and a stored value below 2 is raised to 2.
				if (prevLevel < 2) {
					LevelSelect.SetLevelStatus(NextLevel, 2);
				}
				LevelComplete.GetComponent<Animator>().SetTrigger("2star");
			}
			else
			{
				// Only a stored value below 1, such as 0 for an unlocked stage without stars, is
				// raised to 1.
				if (prevLevel < 1) {
					LevelSelect.SetLevelStatus(NextLevel, 1);
				}
				LevelComplete.GetComponent<Animator>().SetTrigger("1star");
			}

			// Unlocks the next stage by giving it status 0, unless it is open already, so that its
			// stars stay; the last stage has no successor, so the guard keeps the index in range.
			if (NextLevel < MaxLevels && LevelSelect.GetLevelStatus(NextLevel + 1) < 0){
				LevelSelect.SetLevelStatus(NextLevel + 1, 0);
			}



		}
	}

	public static bool FrogIsAlive = true;

	/// <summary>
	/// Raised when a stage is completed or failed, and cleared in Awake within this class.
	/// FixedUpdate reads it so that an expiring bonus does not overwrite end-of-stage music or
	/// touch the renamed player object.
	/// </summary>
	public static bool LevelFreeze = false;

	/// <summary>
	/// Starts the failure sequence at most once. The loading guard makes a second call, or a call
	/// after completion, do nothing. LevelFreeze is raised at once, while the failure panel waits
	/// two seconds.
	/// </summary>
	public void LevelFailedTrigger()
	{
		if (!loading)
		{
			loading = true;
			LevelFreeze = true;
			Achievements.IncreaseGamesPlayed();
			// An object named "frog" must exist, or the rename throws. After the rename, later
			// GameObject.Find("frog") calls, including the one in the three-argument Factor, no
			// longer find it. FrogDie is called on the same object through the reference already
			// held.
			var frog = GameObject.Find("frog");
			frog.name = "deadfrog";
			frog.GetComponent<FrogController>().FrogDie();
			mainCamera.GetComponent<MusicBox>().ChangeMusic(MusicBox.GAME_OVER);
			// Invoke looks the method up by its name string, so renaming ActivateLevelFailed
			// breaks the delayed panel without a compile error. The delay is measured in scaled
			// game time.
			Invoke("ActivateLevelFailed", 2f);
		}
	}

	/// <summary>
	/// Shows the failure panel found in Awake. It is reached through the delayed Invoke in
	/// LevelFailedTrigger.
	/// </summary>
	public void ActivateLevelFailed()
	{
		LevelFailed.SetActive(true);
	}
	
	/// <summary>
	/// Looked up in Awake. The camera supplies the MusicBox, and the three panels are the first
	/// children of their holder objects, shown later with SetActive.
	/// </summary>
	private GameObject mainCamera;
	private GameObject LevelComplete;
	private GameObject LevelFailed;
	private GameObject LevelFanfare;

	public GameObject frogPrefab;

	/// <summary>
	/// One-shot guard for the ad request in FixedUpdate, cleared in Awake and by SelectLevel.
	/// </summary>
	private bool levelCompleteAdLoaded;


    /// <summary>
    /// Starts the special bonus. It applies the multiplier through the two-argument overload, then
    /// sets a 20.79 second duration, switches to the speed-up music, raises GodMode, and shows the
    /// fanfare and the player's first child. While GodMode is set, both overloads return at once,
    /// so a second special bonus neither stacks nor restarts the timer.
    /// </summary>
    public void Factor(float value, bool set, bool special)
    {
		// Checked here as well as inside the inner call, so the music, fanfare and timeout steps
		// below cannot run again while a special bonus is active.
		if (ScoreCounter.GodMode) return;
		Factor(value, set);
		// Overrides the 15 second default for this bonus only; it is assigned after the call
		// above because the two-argument overload resets BonusTimeout to 15.
		BonusTimeout = 20.79f;
		// FixedUpdate's bonus expiry restores the previous music, provided play is not frozen by
		// then.
		mainCamera.GetComponent<MusicBox> ().ChangeMusic(MusicBox.SPEEDUP);
		// Raised only after the inner Factor call, because if it were set before, that call would
		// return without applying value.
		ScoreCounter.GodMode = true;
		LevelFanfare.SetActive(true);
		LevelFanfare.GetComponent<ColorChanger>().Init();
		// Needs an active object named "frog". After LevelFailedTrigger renames it, this lookup
		// finds nothing.
		GameObject.Find("frog").transform.GetChild(0).gameObject.SetActive(true);
    }

	/// <summary>
	/// Applies a speed multiplier to every scroller, generator and the score counter, and records
	/// it in the static factor. With set true it also starts or restarts the bonus timer, and
	/// FixedUpdate returns everything to 1 after BonusTimeout seconds. With set false the value
	/// stays until the next call. For example, Factor(2f, true) at fixed time 100 doubles them all,
	/// and they return to 1 on the first step past 115. Nothing happens while GodMode is set.
	/// </summary>
	public void Factor(float value, bool set)
	{
		if (ScoreCounter.GodMode)
			return;

		// Reset on every call, so a plain bonus lasts 15 seconds even after a special one raised
		// the value. The three-argument overload overrides it afterwards.
		BonusTimeout = 15f;
		if (set)
		{
			// A repeat call while a bonus is running moves the start time forward, so the bonus
			// ends BonusTimeout seconds after the latest call rather than the first.
			factorTimeout = Time.fixedTime;
			factorCheck = true;
		}

		// The four background movers take the value as a field, while the five generators and
		// ScoreCounter take it through a Factor method; all ten receive the same number.
		sClouds.factor = value;
		sMountains.factor = value;
		sTrees.factor = value;
		sGround.factor = value;
		sCoins.Factor(value);
		sBonus.Factor(value);
		sMills.Factor(value);
		sBalloons.Factor(value);
		sBirdsGenerator.Factor(value);
		ScoreCounter.Factor(value);
		// Written last, after every receiver, so it matches the value just pushed out.
		factor = value;
	}
}
