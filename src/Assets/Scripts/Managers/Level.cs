/*
 * Describes one level (name, number, scene file, cinematic, reference move count, block flag and
 * solution) and reads and writes its saved progress in PlayerPrefs. Keys are built from the level
 * number, and each setter saves at once. Two flags, cinematic played and solution wanted, live
 * only in memory for the running game.
 */
using System;
using UnityEngine;

[Serializable]
public class Level
{
	private string mName;
	private int mNum;
	private string mFile;
	private string mCinematic;
	/// <summary>
	/// The reference count that getIsBest compares the best finish against.
	/// </summary>
	private int mWorldFinishNbrMove;
	private bool mIsBlock;
	private moveType[] mSolution;

	// For the running game only
	private bool mCinematicIsPlay;
	private bool mWantSolution;

	public Level(string _name, int _num, string _file, string _cinematic, int _worldFinishNbrMove, bool _isBlock, moveType[] _solution)
	{
		mName = _name;
		mNum = _num;
		mFile = _file;
		mCinematic = _cinematic;
		mWorldFinishNbrMove = _worldFinishNbrMove;
		mIsBlock = _isBlock;
		mSolution = _solution;
		mCinematicIsPlay = false;
		mWantSolution = false;
	}

	public virtual string getName() { return mName; }
	public virtual int getNum() { return mNum; }
	public virtual string getFile() { return mFile; }
	public virtual string getCinematic() { return mCinematic; }
	public virtual moveType[] getSolution() { return mSolution; }
	public virtual bool getIsBlock() { return mIsBlock; }
	public virtual int getIsWorldFinishNbrMove() { return mWorldFinishNbrMove; }

	// Eight levels to an episode
	public virtual int getGroup() { return (mNum - 1) / 8 + 1; }
	/// <summary>
	/// Level 9 gives group (9-1)/8+1 = 2 and position (9-1)%8+1 = 1, while level 8 is group 1,
	/// position 8.
	/// </summary>
	public virtual int getNumGroup() { return (mNum - 1) % 8 + 1; }

	// The saved progress, under keys of the level's number
	public virtual bool getIsFinish()
	{
		// A missing key reads as 0, so a level never saved counts as unfinished.
		return PlayerPrefs.GetInt("Level_" + mNum + "_Finish", 0) == 1;
	}

	public virtual void setIsFinish(bool _isFinish, int _nbrMove)
	{
		PlayerPrefs.SetInt("Level_" + mNum + "_Finish", _isFinish ? 1 : 0);
		// Keeps the smaller count, with 0 meaning none yet: with 12 stored, a finish in 10 stores
		// 10 and a finish in 15 keeps 12.
		if (_isFinish && (getIsFinishNbrMove() == 0 || _nbrMove < getIsFinishNbrMove()))
			setIsFinishNbrMove(_nbrMove);
		PlayerPrefs.Save();
	}

	public virtual int getIsFinishNbrMove()
	{
		return PlayerPrefs.GetInt("Level_" + mNum + "_FinishNbrMove", 0);
	}

	public virtual void setIsFinishNbrMove(int _nbrMove)
	{
		PlayerPrefs.SetInt("Level_" + mNum + "_FinishNbrMove", _nbrMove);
		PlayerPrefs.Save();
	}

	public virtual bool getIsBest()
	{
		// With a reference of 5, a best of 5 counts as best and 6 does not.
		return getIsFinish() && getIsFinishNbrMove() <= mWorldFinishNbrMove;
	}

	public virtual bool getIsUnlocked()
	{
		return PlayerPrefs.GetInt("Level_" + mNum + "_Unlocked", 0) == 1;
	}

	public virtual void setIsUnlocked(bool _isUnlocked)
	{
		PlayerPrefs.SetInt("Level_" + mNum + "_Unlocked", _isUnlocked ? 1 : 0);
		PlayerPrefs.Save();
	}

	public virtual bool getBuySolution()
	{
		return PlayerPrefs.GetInt("Level_" + mNum + "_BuySolution", 0) == 1;
	}

	public virtual void setBuySolution(bool _buySolution)
	{
		PlayerPrefs.SetInt("Level_" + mNum + "_BuySolution", _buySolution ? 1 : 0);
		PlayerPrefs.Save();
	}

	public virtual bool getCubot()
	{
		return PlayerPrefs.GetInt("Level_" + mNum + "_Cubot", 0) == 1;
	}

	public virtual void setCubot(bool _cubot)
	{
		PlayerPrefs.SetInt("Level_" + mNum + "_Cubot", _cubot ? 1 : 0);
		PlayerPrefs.Save();
	}

	public virtual bool getCinematicIsPlay() { return mCinematicIsPlay; }
	public virtual void setCinematicIsPlay(bool _cinematicIsPlay) { mCinematicIsPlay = _cinematicIsPlay; }
	public virtual bool getWantSolution() { return mWantSolution; }
	public virtual void setWantSolution(bool _wantSolution) { mWantSolution = _wantSolution; }

	// Forgets the saved progress
	public virtual void clear()
	{
		// setIsFinish(false, 0) leaves the move count alone, so the next line zeroes it.
		setIsFinish(false, 0);
		setIsFinishNbrMove(0);
		setIsUnlocked(false);
		setBuySolution(false);
		setCubot(false);
	}
}
