/*
 * Holds a fixed catalogue of 64 levels in 8 named groups and answers progress questions about
 * them. DefaultLevelsManager creates one shared instance on first use. Adding the component runs
 * Awake, which calls loadLevels to fill levelArray and levelGroupArray and then unlock group 1.
 * The level and group queries below read those two arrays, so they only work after that load has
 * run. Group queries scan the whole level array and match on each level's group number.
 * unlockLevel, lastUnlocked and startLevel combine those queries to advance progress and to pick
 * which scene to load. The open episode and the solution counter are kept in PlayerPrefs, not in
 * the arrays.
 */
using System;
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour so it can sit on a GameObject, receive Awake and survive scene loads
/// through DontDestroyOnLoad.
/// </summary>
[Serializable]
public class LevelsManager : MonoBehaviour
{
	/// <summary>
	/// Shared instance handed out by DefaultLevelsManager; static and excluded from serialization,
	/// so it lives only for the running session.
	/// </summary>
	[NonSerialized]
	private static LevelsManager defaultLevelsManager;

	/// <summary>
	/// GameObject that DefaultLevelsManager creates to host the shared component.
	/// </summary>
	[NonSerialized]
	private static GameObject levelsManagerObject;

	/// <summary>
	/// Filled by loadLevels with 64 entries in ascending level number, so level n sits at index n -
	/// 1. getCumulatePlayerScore and getCumulateDevScore index it by position, while getLevel
	/// searches it by number.
	/// </summary>
	private Level[] levelArray;

	/// <summary>
	/// Eight group names, where group number n maps to index n - 1. Its Length bounds every group
	/// loop below.
	/// </summary>
	private string[] levelGroupArray;

	/// <summary>
	/// Overwritten in loadLevels before any Level is built. Its value at that moment is passed as
	/// the blocked flag for levels 17 to 64.
	/// </summary>
	private bool fullVersionNoPurshased = true;

	/// <summary>
	/// Lazily creates the shared manager on the first call and returns the same component on later
	/// calls.
	/// </summary>
	public static LevelsManager DefaultLevelsManager()
	{
		// Unity's overloaded bool conversion treats a destroyed component as false, so a fresh
		// host is also created if the previous one was destroyed.
		if (!defaultLevelsManager)
		{
			levelsManagerObject = new GameObject("Default Levels Manager");
			// AddComponent runs Awake before it returns, so the returned manager already has its
			// levels loaded.
			defaultLevelsManager = (LevelsManager)levelsManagerObject.AddComponent(typeof(LevelsManager));
		}
		// Runs on every call, not only on creation. Passing the component keeps its whole host
		// GameObject alive across scene loads.
		UnityEngine.Object.DontDestroyOnLoad(defaultLevelsManager);
		return defaultLevelsManager;
	}

	/// <summary>
	/// Returns the internal array itself, so a caller that writes into it changes the catalogue
	/// every other method sees.
	/// </summary>
	public virtual Level[] getLevels()
	{
		return levelArray;
	}

	public virtual string[] getLevelGroups()
	{
		return levelGroupArray;
	}

	/// <summary>
	/// Collects the levels of one group into a fixed 8-slot array, in catalogue order. Slots past
	/// the number of matches stay null, and a ninth match would throw IndexOutOfRangeException.
	/// </summary>
	public virtual Level[] getLevelsInGroup(int _groupNum)
	{
		Level[] levelsInGroup = new Level[8];
		int count = 0;
		for (int i = 0; i < levelArray.Length; i++)
		{
			if (levelArray[i].getGroup() == _groupNum)
			{
				levelsInGroup[count] = levelArray[i];
				count++;
			}
		}
		return levelsInGroup;
	}

	/// <summary>
	/// Counts the levels in the group that report finished; an unknown group number gives 0.
	/// unlockLevel compares this count against 6.
	/// </summary>
	public virtual int getCountLevelsFinishedInGroup(int _groupNum)
	{
		int count = 0;
		for (int i = 0; i < levelArray.Length; i++)
		{
			if (levelArray[i].getGroup() == _groupNum && levelArray[i].getIsFinish())
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Same scan as the finished count, but counts levels flagged as best.
	/// </summary>
	public virtual int getCountLevelsBestInGroup(int _groupNum)
	{
		int count = 0;
		for (int i = 0; i < levelArray.Length; i++)
		{
			if (levelArray[i].getGroup() == _groupNum && levelArray[i].getIsBest())
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// True only when every level in the group is unlocked.
	/// </summary>
	public virtual bool getIsUnlockGroup(int _groupNum)
	{
		// Starts true, and once a locked level turns it false the guard stops further reads. For
		// example, unlocked, locked, unlocked gives true, false, false. A group with no levels
		// returns true.
		bool unlocked = true;
		for (int i = 0; i < levelArray.Length; i++)
		{
			if (levelArray[i].getGroup() == _groupNum)
			{
				if (unlocked)
				{
					unlocked = levelArray[i].getIsUnlocked();
				}
			}
		}
		return unlocked;
	}

	/// <summary>
	/// True when at least one level in the group is blocked. A group with no levels returns false.
	/// </summary>
	public virtual bool getIsBlockGroup(int _groupNum)
	{
		bool unblocked = true;
		for (int i = 0; i < levelArray.Length; i++)
		{
			if (levelArray[i].getGroup() == _groupNum)
			{
				if (unblocked)
				{
					// Tracks "no blocked level seen yet"; the first blocked level flips it to
					// false and freezes it, and the return inverts it.
					unblocked = !levelArray[i].getIsBlock();
				}
			}
		}
		return !unblocked;
	}

	/// <summary>
	/// Unlocks every level in the group. Returns true only if none of them was unlocked before this
	/// call, which tells the caller whether the call actually opened the group.
	/// </summary>
	public virtual bool setUnlockGroup(int _groupNum)
	{
		bool wasUnlocked = false;
		for (int i = 0; i < levelArray.Length; i++)
		{
			if (levelArray[i].getGroup() == _groupNum)
			{
				if (!wasUnlocked)
				{
					// Each level's old state is read before it is set, so a level unlocked earlier
					// in this same loop does not count. For example, a group that is fully locked
					// returns true, but one with even one unlocked level returns false, though all
					// end up unlocked. An empty group returns true.
					wasUnlocked = levelArray[i].getIsUnlocked();
				}
				levelArray[i].setIsUnlocked(true);
			}
		}
		return !wasUnlocked;
	}

	/// <summary>
	/// Group numbers are 1-based, so 0 or anything above 8 throws. The name is wrapped in double
	/// quotes; group 2 gives "Red Cube" with the quote marks included.
	/// </summary>
	public virtual string getUnitName(int _groupNum)
	{
		return "\"" + levelGroupArray[_groupNum - 1] + "\"";
	}

	public virtual string getGroupName(int _groupNum)
	{
		return levelGroupArray[_groupNum - 1];
	}

	/// <summary>
	/// Searches by level number, not by array index, and returns the first match.
	/// </summary>
	public virtual Level getLevel(int _levelNum)
	{
		for (int i = 0; i < levelArray.Length; i++)
		{
			if (levelArray[i].getNum() == _levelNum)
			{
				return levelArray[i];
			}
		}
		// Fallback for an unknown number: name and file "error", number 0, no cinematic and an
		// empty move list. It is not stored in levelArray, so any change made to it is lost. Use
		// levelExist to tell this case apart.
		return new Level("error", 0, "error", string.Empty, 0, false, new moveType[0]);
	}

	public virtual void setOpenEpisode(int _value)
	{
		// Saved right away so the value survives the app closing.
		PlayerPrefs.SetInt("OpenEpisode", _value);
		PlayerPrefs.Save();
	}

	public virtual int getOpenEpisode()
	{
		// Returns 1 when the key has never been written.
		return PlayerPrefs.GetInt("OpenEpisode", 1);
	}

	/// <summary>
	/// This and the next two helpers return the fallback's values for an unknown number: "error", 0
	/// and "error".
	/// </summary>
	public virtual string getLevelName(int _levelNum)
	{
		return getLevel(_levelNum).getName();
	}

	public virtual int getLevelNum(int _levelNum)
	{
		return getLevel(_levelNum).getNum();
	}

	public virtual string getLevelFile(int _levelNum)
	{
		return getLevel(_levelNum).getFile();
	}

	/// <summary>
	/// Builds the catalogue. It runs from Awake, and can be called again to rebuild it.
	/// </summary>
	public virtual void loadLevels()
	{
		if (GlobalVariables.appPremium)
		{
			// Premium builds never block any level.
			fullVersionNoPurshased = false;
		}
		else
		{
			// Otherwise levels stay blocked unless the key exists with a non-zero value. A missing
			// key or a stored 0 both give true.
			this.fullVersionNoPurshased = ((!PlayerPrefs.HasKey("FullVersionPurshased")) ? true : ((PlayerPrefs.GetInt("FullVersionPurshased") == 0) ? true : false));
		}

		#region Level 
		// Both arrays are replaced on every call, so Level objects from an earlier call are
		// dropped. The blocked flag has to be settled above because each constructor receives its
		// current value.
		this.levelArray = new Level[64];
		this.levelGroupArray = new string[8];
		this.levelGroupArray[0] = "The Beginning";
		// Arguments are, in order: name, level number, scene file, cinematic scene or empty, an
		// int, the blocked flag, and the move list. Levels 1 to 16 pass false, so they are never
		// blocked by purchase state.
		this.levelArray[0] = new Level("The Beginning", 1, "01_Beginning_Level", "Level_1_Cinematic", 2, false, new moveType[2]
		{
			moveType.xUp,
			moveType.xUp
		});
		// string.Empty as the cinematic makes startLevel load the file directly. Only levels 1, 8,
		// 16, 24, 32, 40, 48, 56 and 64 name a cinematic scene.
		this.levelArray[1] = new Level("Zoom & Rotation", 2, "02_ZoomRotation_Level", string.Empty, 2, false, new moveType[2]
		{
			moveType.xDown,
			moveType.xDown
		});
		this.levelArray[2] = new Level("Two Cubes", 3, "03_TwoCubes_Level", string.Empty, 2, false, new moveType[2]
		{
			moveType.zDown,
			moveType.xUp
		});
		this.levelArray[3] = new Level("Desynchronization", 4, "04_Desynchro_Level", string.Empty, 3, false, new moveType[3]
		{
			moveType.zDown,
			moveType.xUp,
			moveType.zDown
		});
		this.levelArray[4] = new Level("Tetris", 5, "05_Tetris_Level", string.Empty, 5, false, new moveType[8]
		{
			moveType.zDown,
			moveType.zDown,
			moveType.zDown,
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp
		});
		this.levelArray[5] = new Level("First Reflection", 6, "06_FirstReflection_Level", string.Empty, 7, false, new moveType[7]
		{
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown
		});
		this.levelArray[6] = new Level("Beautiful Stair", 7, "07_Stair_Level", string.Empty, 6, false, new moveType[6]
		{
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zDown
		});
		this.levelArray[7] = new Level("The Crossing", 8, "08_Crossing_Level", "Level_8_Cinematic", 15, false, new moveType[15]
		{
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown,
			moveType.zDown,
			moveType.zDown,
			moveType.zDown,
			moveType.zDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp
		});

		// Group names are written to index group number - 1, next to the first level that follows.
		this.levelGroupArray[1] = "Red Cube";
		this.levelArray[8] = new Level("Red Cube", 9, "09_RedCube_Level", string.Empty, 3, false, new moveType[3]
		{
			moveType.zDown,
			moveType.xUp,
			moveType.xUp
		});
		// The int argument and the move list length are set independently and need not match; here
		// they are 4 and 5.
		this.levelArray[9] = new Level("Red Cubes are Cool", 10, "10_TwoRedCubes_Level", string.Empty, 4, false, new moveType[5]
		{
			moveType.zUp,
			moveType.zDown,
			moveType.xDown,
			moveType.xUp,
			moveType.xUp
		});
		this.levelArray[10] = new Level("Create a Bridge", 11, "11_Bridge_Level", string.Empty, 9, false, new moveType[9]
		{
			moveType.zDown,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown,
			moveType.zUp,
			moveType.zUp,
			moveType.xDown,
			moveType.zDown,
			moveType.xUp
		});
		this.levelArray[11] = new Level("Lazer Pistol", 12, "12_LazerPistol_Level", string.Empty, 9, false, new moveType[10]
		{
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.zDown,
			moveType.xDown,
			moveType.xUp,
			moveType.zDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown
		});
		this.levelArray[12] = new Level("Rubik's Cube", 13, "13_RubiksCube_Level", string.Empty, 6, false, new moveType[7]
		{
			moveType.zUp,
			moveType.zDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown
		});
		this.levelArray[13] = new Level("Jump Over", 14, "14_JumpOver_Level", string.Empty, 7, false, new moveType[7]
		{
			moveType.xDown,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp
		});
		this.levelArray[14] = new Level("Sidewalk", 15, "15_Sidewalk_Level", string.Empty, 9, false, new moveType[9]
		{
			moveType.zDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp
		});
		this.levelArray[15] = new Level("Chinese Puzzle", 16, "16_ChinesePuzzle_Level", "Level_16_Cinematic", 7, false, new moveType[8]
		{
			moveType.xDown,
			moveType.zUp,
			moveType.xUp,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xUp
		});
		this.levelGroupArray[2] = "Button & Block";
		// From here to level 64, the blocked flag follows purchase state. startLevel sends a
		// blocked level to the premium menu instead of loading it.
		this.levelArray[16] = new Level("Button & Block", 17, "17_Button_Level", string.Empty, 5, fullVersionNoPurshased, new moveType[5]
		{
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp,
			moveType.xUp
		});
		this.levelArray[17] = new Level("Two Buttons", 18, "18_TwoButtons_Level", string.Empty, 8, fullVersionNoPurshased, new moveType[8]
		{
			moveType.xDown,
			moveType.zDown,
			moveType.zDown,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown
		});
		this.levelArray[18] = new Level("Blocks Blocking you ?", 19, "19_BlocksBlock_Level", string.Empty, 12, fullVersionNoPurshased, new moveType[13]
		{
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.zDown,
			moveType.zDown,
			moveType.zDown,
			moveType.xDown,
			moveType.zDown,
			moveType.xUp
		});
		this.levelArray[19] = new Level("With Color is Funky", 20, "20_ColorButton_Level", string.Empty, 10, fullVersionNoPurshased, new moveType[10]
		{
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.zDown,
			moveType.xDown
		});
		this.levelArray[20] = new Level("Blue has the Power", 21, "21_BluePower_Level", string.Empty, 11, fullVersionNoPurshased, new moveType[12]
		{
			moveType.zUp,
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp
		});
		this.levelArray[21] = new Level("Use the Elevator", 22, "22_Elevator_Level", string.Empty, 6, fullVersionNoPurshased, new moveType[6]
		{
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp
		});
		this.levelArray[22] = new Level("Call Elevators", 23, "23_CallElevators_Level", string.Empty, 11, fullVersionNoPurshased, new moveType[11]
		{
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp
		});
		this.levelArray[23] = new Level("Fall & Up", 24, "24_FallAndUp_Level", "Level_24_Cinematic", 12, fullVersionNoPurshased, new moveType[14]
		{
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.xUp,
			moveType.zDown,
			moveType.xDown,
			moveType.zDown,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp
		});
		this.levelGroupArray[3] = "Green Cube";
		this.levelArray[24] = new Level("Green Cube", 25, "25_GreenCube_Level", string.Empty, 2, fullVersionNoPurshased, new moveType[2]
		{
			moveType.xDown,
			moveType.xDown
		});
		this.levelArray[25] = new Level("Meli Melo", 26, "26_MeliMelo_Level", string.Empty, 5, fullVersionNoPurshased, new moveType[5]
		{
			moveType.xDown,
			moveType.xDown,
			moveType.zDown,
			moveType.xDown,
			moveType.zDown
		});
		this.levelArray[26] = new Level("Bond (Not James)", 27, "27_Bond_Level", string.Empty, 8, fullVersionNoPurshased, new moveType[8]
		{
			moveType.zDown,
			moveType.zDown,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.zDown,
			moveType.xUp
		});
		this.levelArray[27] = new Level("Castling", 28, "28_Castling_level", string.Empty, 7, fullVersionNoPurshased, new moveType[7]
		{
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown
		});
		this.levelArray[28] = new Level("Just in Time", 29, "29_JustInTime_level", string.Empty, 10, fullVersionNoPurshased, new moveType[13]
		{
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xDown,
			moveType.zUp,
			moveType.xUp,
			moveType.xDown,
			moveType.zDown,
			moveType.zDown
		});
		this.levelArray[29] = new Level("Mirror Mirror", 30, "30_Mirror_level", string.Empty, 23, fullVersionNoPurshased, new moveType[23]
		{
			moveType.xDown,
			moveType.zUp,
			moveType.zUp,
			moveType.zDown,
			moveType.zDown,
			moveType.xDown,
			moveType.zDown,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.zDown,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zDown,
			moveType.zDown
		});
		this.levelArray[30] = new Level("Green Power Rangers", 31, "31_GreenPowerRangers_Level", string.Empty, 29, fullVersionNoPurshased, new moveType[28]
		{
			moveType.xDown,
			moveType.xDown,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.xDown,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp
		});
		this.levelArray[31] = new Level("Cube Orgy", 32, "32_Threesomes_Level", "Level_32_Cinematic", 9, fullVersionNoPurshased, new moveType[9]
		{
			moveType.xDown,
			moveType.zDown,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.xUp,
			moveType.zDown,
			moveType.zDown
		});
		this.levelGroupArray[4] = "Color Swap";
		this.levelArray[32] = new Level("Color Swap", 33, "33_SwapColors_Level", string.Empty, 5, fullVersionNoPurshased, new moveType[5]
		{
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zDown,
			moveType.xUp
		});
		this.levelArray[33] = new Level("Swap at the End", 34, "34_SwapEnd_Level", string.Empty, 12, fullVersionNoPurshased, new moveType[12]
		{
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.zDown,
			moveType.zDown,
			moveType.zDown,
			moveType.xDown,
			moveType.xUp
		});
		this.levelArray[34] = new Level("Carry your Old Sport", 35, "35_Carry_Level", string.Empty, 6, fullVersionNoPurshased, new moveType[6]
		{
			moveType.zUp,
			moveType.xUp,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp
		});
		this.levelArray[35] = new Level("Multi Swap No Jutsu", 36, "36_MultiSwap_Level", string.Empty, 38, fullVersionNoPurshased, new moveType[39]
		{
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.zUp,
			moveType.zDown,
			moveType.xUp,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown,
			moveType.zDown,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.zDown,
			moveType.zDown,
			moveType.zDown,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.zUp,
			moveType.xDown,
			moveType.zDown,
			moveType.xUp
		});
		this.levelArray[36] = new Level("Light the Torch", 37, "37_Torch_Level", string.Empty, 23, fullVersionNoPurshased, new moveType[25]
		{
			moveType.xDown,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zDown,
			moveType.xUp,
			moveType.zDown,
			moveType.xUp,
			moveType.zUp,
			moveType.xDown,
			moveType.zUp,
			moveType.xUp,
			moveType.xDown
		});
		this.levelArray[37] = new Level("I Love You", 38, "38_Love_Level", string.Empty, 10, fullVersionNoPurshased, new moveType[10]
		{
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xDown,
			moveType.zDown,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp
		});
		this.levelArray[38] = new Level("Swap to Go Up", 39, "39_SwapGoUp_Level", string.Empty, 23, fullVersionNoPurshased, new moveType[23]
		{
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zDown,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp,
			moveType.xUp,
			moveType.xDown
		});
		this.levelArray[39] = new Level("Blue is the Vigil", 40, "40_BlueVigil_Level", "Level_40_Cinematic", 32, fullVersionNoPurshased, new moveType[31]
		{
			moveType.zDown,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.zUp,
			moveType.zDown,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xDown,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xDown,
			moveType.zDown,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp
		});
		this.levelGroupArray[5] = "Purple Cube";
		this.levelArray[40] = new Level("Purple Cube", 41, "41_PurpleCube_Level", string.Empty, 3, fullVersionNoPurshased, new moveType[3]
		{
			moveType.zUp,
			moveType.xDown,
			moveType.xDown
		});
		this.levelArray[41] = new Level("Forty-Two", 42, "42_FortyTwo_Level", string.Empty, 20, fullVersionNoPurshased, new moveType[20]
		{
			moveType.zUp,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zDown,
			moveType.xDown,
			moveType.zDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp
		});
		this.levelArray[42] = new Level("Mega Meli Melo", 43, "43_MegaMeliMelo_Level", string.Empty, 13, fullVersionNoPurshased, new moveType[13]
		{
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp
		});
		this.levelArray[43] = new Level("Build a Platform", 44, "44_Platform_Level", string.Empty, 4, fullVersionNoPurshased, new moveType[4]
		{
			moveType.zDown,
			moveType.xUp,
			moveType.zUp,
			moveType.xDown
		});
		// The int argument is 11 while the move list holds 4 entries; nothing here ties the two
		// together.
		this.levelArray[44] = new Level("Twin Elevators", 45, "45_TwinElevator_Level", string.Empty, 11, fullVersionNoPurshased, new moveType[4]
		{
			moveType.zDown,
			moveType.xUp,
			moveType.zUp,
			moveType.xDown
		});
		this.levelArray[45] = new Level("Labyrinth", 46, "46_Labyrinth_Level", string.Empty, 32, fullVersionNoPurshased, new moveType[35]
		{
			moveType.zDown,
			moveType.xUp,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown,
			moveType.zDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xDown,
			moveType.zUp,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.xDown,
			moveType.zDown,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp
		});
		this.levelArray[46] = new Level("Eight", 47, "47_Eight_Level", string.Empty, 9, fullVersionNoPurshased, new moveType[12]
		{
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zDown,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp
		});
		this.levelArray[47] = new Level("Raphus Cucullatus", 48, "48_RaphusCucullatus_Level", "Level_48_Cinematic", 17, fullVersionNoPurshased, new moveType[17]
		{
			moveType.zDown,
			moveType.xDown,
			moveType.xDown,
			moveType.zDown,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xDown,
			moveType.zDown,
			moveType.zUp,
			moveType.xUp,
			moveType.zDown,
			moveType.zDown,
			moveType.zDown,
			moveType.xUp,
			moveType.zUp
		});
		this.levelGroupArray[6] = "Teleporter";
		this.levelArray[48] = new Level("Teleporter", 49, "49_Teleport_Level", string.Empty, 6, fullVersionNoPurshased, new moveType[6]
		{
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown
		});
		this.levelArray[49] = new Level("Aperture Science", 50, "50_ApertureScience_Level", string.Empty, 8, fullVersionNoPurshased, new moveType[11]
		{
			moveType.xDown,
			moveType.xDown,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp
		});
		this.levelArray[50] = new Level("Teleport in Color", 51, "51_ColorTeleport_Level", string.Empty, 7, fullVersionNoPurshased, new moveType[7]
		{
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zDown,
			moveType.zDown,
			moveType.zDown
		});
		this.levelArray[51] = new Level("Multi Colors Teleport", 52, "52_MultiColorTeleport_Level", string.Empty, 10, fullVersionNoPurshased, new moveType[10]
		{
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown
		});
		this.levelArray[52] = new Level("HDSCSB", 53, "53_SuperButton_Level", string.Empty, 14, fullVersionNoPurshased, new moveType[16]
		{
			moveType.xDown,
			moveType.xDown,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zDown,
			moveType.xUp,
			moveType.zDown,
			moveType.zUp,
			moveType.zUp
		});
		this.levelArray[53] = new Level("Tele-Torche", 54, "54_TeleTorche_Level", string.Empty, 14, fullVersionNoPurshased, new moveType[13]
		{
			moveType.xDown,
			moveType.xDown,
			moveType.zDown,
			moveType.xDown,
			moveType.xUp,
			moveType.xDown,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xDown,
			moveType.xUp,
			moveType.zUp,
			moveType.xDown
		});
		this.levelArray[54] = new Level("Triforce", 55, "55_Triforce_Level", string.Empty, 17, fullVersionNoPurshased, new moveType[17]
		{
			moveType.xDown,
			moveType.zDown,
			moveType.xUp,
			moveType.zDown,
			moveType.zDown,
			moveType.zUp,
			moveType.xDown,
			moveType.zDown,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xDown,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp
		});
		this.levelArray[55] = new Level("Turtle Porte", 56, "56_TurtlePorte_Level", "Level_56_Cinematic", 28, fullVersionNoPurshased, new moveType[28]
		{
			moveType.zUp,
			moveType.zUp,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp,
			moveType.xDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.zDown,
			moveType.zDown,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp,
			moveType.xDown,
			moveType.xDown,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp
		});
		// Last group name; groupNum 8 in the group methods.
		this.levelGroupArray[7] = "The End";
		this.levelArray[56] = new Level("Space Invaders", 57, "57_SpaceInvaders_Level", string.Empty, 26, fullVersionNoPurshased, new moveType[31]
		{
			moveType.zDown,
			moveType.xDown,
			moveType.zDown,
			moveType.zDown,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zDown,
			moveType.xDown,
			moveType.zDown,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp,
			moveType.xDown,
			moveType.xDown,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xDown,
			moveType.xUp,
			moveType.zDown,
			moveType.zDown,
			moveType.zUp,
			moveType.xUp
		});
		this.levelArray[57] = new Level("Three Solutions", 58, "58_ThreeSolutions_Level", string.Empty, 21, fullVersionNoPurshased, new moveType[29]
		{
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.zDown,
			moveType.zUp,
			moveType.zUp,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.xDown,
			moveType.zDown,
			moveType.zDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp,
			moveType.xDown,
			moveType.zUp
		});
		this.levelArray[58] = new Level("Colors of Apples", 59, "59_ColorsApples_Level", string.Empty, 26, fullVersionNoPurshased, new moveType[26]
		{
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp,
			moveType.zUp,
			moveType.zDown,
			moveType.xUp,
			moveType.zUp,
			moveType.xDown,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xDown,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp
		});
		this.levelArray[59] = new Level("Suspension Bridge", 60, "60_SuspensionBridge_Level", string.Empty, 27, fullVersionNoPurshased, new moveType[29]
		{
			moveType.xDown,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xDown,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.zDown,
			moveType.zDown,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp
		});
		this.levelArray[60] = new Level("Pass Over the Door", 61, "61_OverTheDoor_Level", string.Empty, 33, fullVersionNoPurshased, new moveType[33]
		{
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zDown,
			moveType.zDown,
			moveType.xUp,
			moveType.zUp,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp
		});
		this.levelArray[61] = new Level("Reboot is an Option", 62, "62_Reboot_Level", string.Empty, 26, fullVersionNoPurshased, new moveType[27]
		{
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xDown,
			moveType.zDown,
			moveType.zDown,
			moveType.zUp,
			moveType.zUp,
			moveType.zDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.zUp,
			moveType.zDown,
			moveType.zDown,
			moveType.xDown,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zDown,
			moveType.zUp
		});
		this.levelArray[62] = new Level("Blocks Busters", 63, "63_BlocksBusters_Level", string.Empty, 64, fullVersionNoPurshased, new moveType[68]
		{
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.zUp,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zDown,
			moveType.zDown,
			moveType.zDown,
			moveType.zDown,
			moveType.zUp,
			moveType.zUp,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.zDown,
			moveType.xDown,
			moveType.zDown,
			moveType.xUp,
			moveType.zDown,
			moveType.xUp,
			moveType.xDown,
			moveType.xDown,
			moveType.zUp,
			moveType.zDown,
			moveType.xUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zDown,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xUp,
			moveType.zDown,
			moveType.xUp,
			moveType.zDown,
			moveType.zUp,
			moveType.zUp,
			moveType.xDown,
			moveType.zDown,
			moveType.zDown,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.xDown,
			moveType.zDown,
			moveType.xDown,
			moveType.zUp,
			moveType.zUp,
			moveType.zDown,
			moveType.xDown,
			moveType.xDown,
			moveType.zDown
		});
		this.levelArray[63] = new Level("Indiana Jones", 64, "64_IndianaJones_Level", "Level_64_Cinematic", 36, fullVersionNoPurshased, new moveType[37]
		{
			moveType.zDown,
			moveType.zDown,
			moveType.zDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.xUp,
			moveType.zUp,
			moveType.xDown,
			moveType.zDown,
			moveType.xDown,
			moveType.zUp,
			moveType.xDown,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.zDown,
			moveType.zDown,
			moveType.xDown,
			moveType.zUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xUp,
			moveType.xUp,
			moveType.xUp,
			moveType.zDown,
			moveType.xUp,
			moveType.xUp,
			moveType.zUp,
			moveType.zUp,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.xDown,
			moveType.zDown,
			moveType.zDown,
			moveType.zUp
		});
		// Makes sure group 1 is unlocked after every load. The boolean result is not needed here.
		this.setUnlockGroup(1);
		#endregion
	}

	/// <summary>
	/// Unlocks the group after each group with at least 6 finished levels, and reports the highest
	/// group that this call actually opened.
	/// </summary>
	public virtual int unlockLevel()
	{
		// Sentinel returned when no group was newly unlocked.
		int result = -42;
		int groupNum = 0;
		for (int i = 0; i < levelGroupArray.Length; i++)
		{
			// groupNum runs 1 through 8 and always equals i + 1.
			groupNum++;
			// Because && short-circuits, setUnlockGroup only runs for a group with 6 or more
			// finished levels that has a next group, which skips group 8. For example, 6 finished
			// in group 2 while group 3 is fully locked unlocks group 3 and records 3. If any level
			// in group 3 was already unlocked, group 3 is still fully unlocked but nothing is
			// recorded.
			if (getCountLevelsFinishedInGroup(groupNum) >= 6 && groupNum + 1 <= levelGroupArray.Length && setUnlockGroup(groupNum + 1))
			{
				// Later groups overwrite earlier ones, so the highest newly unlocked group wins.
				result = groupNum + 1;
			}
		}
		return result;
	}

	/// <summary>
	/// Same search by number as getLevel, but answers whether the level exists instead of returning
	/// the fallback.
	/// </summary>
	public virtual bool levelExist(int _levelNum)
	{
		for (int i = 0; i < levelArray.Length; i++)
		{
			if (levelArray[i].getNum() == _levelNum)
			{
				return true;
			}
		}
		return false;
	}

	public virtual void clearLevels()
	{
		for (int i = 0; i < levelArray.Length; i++)
		{
			// Runs clear on every Level in the catalogue.
			levelArray[i].clear();
		}
		// Resets the solution counter without calling Save, unlike addCubot and removeCubot.
		PlayerPrefs.SetInt("NbrCubotSolution", 0);
		// Group 1 is reopened so play can start again after the reset.
		setUnlockGroup(1);
	}

	/// <summary>
	/// Returns the number of the first unfinished level in the highest group that is fully unlocked
	/// and not blocked, or 0.
	/// </summary>
	public virtual int lastUnlocked()
	{
		int result = 0;
		// Walks groups from the last one back to the first.
		for (int i = levelGroupArray.Length - 1; i >= 0; i--)
		{
			int groupNum = i + 1;
			// The first group that passes both checks is the only one examined.
			if (getIsUnlockGroup(groupNum) && !getIsBlockGroup(groupNum))
			{
				Level[] levelsInGroup = getLevelsInGroup(groupNum);
				for (int j = 0; j < levelsInGroup.Length; j++)
				{
					// Looks for the first unfinished level in slot order from getLevelsInGroup.
					if (!levelsInGroup[j].getIsFinish())
					{
						result = levelsInGroup[j].getNum();
						break;
					}
				}
				// Stops after the first qualifying group even if every level in it is finished.
				// For example, if group 3 qualifies and all 8 of its levels are finished, the
				// result stays 0 and groups 1 and 2 are not checked.
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns the highest fully unlocked group number, ignoring blocked levels, or 0 if no group
	/// is fully unlocked.
	/// </summary>
	public virtual int lastUnlockedGroup()
	{
		int result = 0;
		for (int i = levelGroupArray.Length - 1; i >= 0; i--)
		{
			if (getIsUnlockGroup(i + 1))
			{
				result = i + 1;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Loads the scene for a level: the premium menu if it is blocked, otherwise its cinematic once
	/// and then the level itself. An unknown number does nothing.
	/// </summary>
	public virtual void startLevel(int _levelNum)
	{
		if (levelExist(_levelNum))
		{
			Level level = getLevel(_levelNum);
			if (level.getIsBlock())
			{
				// A blocked level is not loaded; the menu manager is told which menu to show, then
				// the "Menus" scene is loaded.
				MenuManager.DefaultMenuManager().setMenu(menuType.PremiumPresentationMenu);
				Application.LoadLevel("Menus");
			}
			else if (level.getCinematic() != string.Empty && !level.getCinematicIsPlay())
			{
				// The flag is set before loading so the next startLevel call for this level takes
				// the else branch. With a cinematic, the first call plays it and the second call
				// loads the level.
				level.setCinematicIsPlay(true);
				Application.LoadLevel(level.getCinematic());
			}
			else
			{
				// Clearing the flag here means the next start of this level shows its cinematic
				// again.
				level.setCinematicIsPlay(false);
				Application.LoadLevel(level.getFile());
			}
		}
	}

	/// <summary>
	/// Loads the level scene directly, skipping both the blocked check and the cinematic, and
	/// clears the cinematic flag.
	/// </summary>
	public virtual void startLevelNoCinematic(int _levelNum)
	{
		if (levelExist(_levelNum))
		{
			Level level = getLevel(_levelNum);
			level.setCinematicIsPlay(false);
			Application.LoadLevel(level.getFile());
		}
	}

	/// <summary>
	/// _numStart and _num are array positions with an exclusive end, not level numbers; level n is
	/// at n - 1. Out-of-range positions throw.
	/// </summary>
	public virtual int getCumulatePlayerScore(int _numStart, int _num)
	{
		int score = 0;
		int nbrMove = 0;
		for (int i = _numStart; i < _num; i++)
		{
			nbrMove = levelArray[i].getIsFinishNbrMove();
			// A level whose move count is 0 adds 1000. For example, positions 0 to 2 with 5, 0 and
			// 7 moves give 5 + 1000 + 7 = 1012.
			score += (nbrMove == 0) ? 1000 : nbrMove;
		}
		return score;
	}

	/// <summary>
	/// Same position range as the player score. It adds each level's getIsWorldFinishNbrMove value
	/// with no substitution for 0.
	/// </summary>
	public virtual int getCumulateDevScore(int _numStart, int _num)
	{
		int score = 0;
		for (int i = _numStart; i < _num; i++)
		{
			score += levelArray[i].getIsWorldFinishNbrMove();
		}
		return score;
	}

	/// <summary>
	/// Reads the stored count, adds _value and saves right away. No bound is applied.
	/// </summary>
	public virtual void addCubot(int _value)
	{
		PlayerPrefs.SetInt("NbrCubotSolution", getCubot() + _value);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Subtracts with no lower bound, so the stored count can become negative.
	/// </summary>
	public virtual void removeCubot(int _value)
	{
		PlayerPrefs.SetInt("NbrCubotSolution", getCubot() - _value);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Returns 0 when the key has never been written.
	/// </summary>
	public virtual int getCubot()
	{
		return PlayerPrefs.GetInt("NbrCubotSolution", 0);
	}

	/// <summary>
	/// Every LevelsManager instance builds its own catalogue here, not only the one created by
	/// DefaultLevelsManager.
	/// </summary>
	public virtual void Awake()
	{
		loadLevels();
	}
}
