//	Timer script
using UnityEngine;

/// <summary>
/// Runs a sequence of timed phases whose lengths are kept in a fixed array, filled by the
/// constructor and AddPhase. Start resets and runs the timer, and each Update adds frame time and
/// moves to the next phase once the current length is reached, marking the timer ended after the
/// last phase.
/// </summary>
public class Timer {
	//	Variables
	private const int MAX_CHECKPOINTS = 50;
	/// <summary>
	/// Holds at most 50 phase lengths, so adding a 51st throws IndexOutOfRangeException.
	/// </summary>
	public float[] mCheckpoints;
	public int mCheckpointsCounter;
	public int mCurrCheckpointCounter;
	public bool mIsRunning;
	public bool mIsEnded;
	public float mTimeCurrent;
	public bool complete { get { return mIsEnded; } }
	public int mode { get { return mCurrCheckpointCounter; } }


	//	Constructor
	public Timer( float theLength ) {
		mCheckpoints = new float[MAX_CHECKPOINTS];
		mCheckpoints[ mCheckpointsCounter ] = theLength;
		mCheckpointsCounter++;
	}
	//	Methods
	public void AddPhase( float theLength ) {
		mCheckpoints[ mCheckpointsCounter ] = theLength;
		mCheckpointsCounter++;
	}
	public float GetCurrentPhaseLength() {
		return mCheckpoints[ mCurrCheckpointCounter ];
	}
	public float GetPercentage() {
		// With a zero-length phase and zero elapsed time, 0/0 gives NaN, which is reported as 1.
		float aPerc = mTimeCurrent / mCheckpoints[ mCurrCheckpointCounter ];	//	Get the percentage
		if( float.IsInfinity( aPerc ) || float.IsNaN( aPerc ) )
			aPerc = 1.0f;
		return aPerc;
	}
	public float GetPercentageInv() {
		float aPerc = 1.0f - GetPercentage();	//	Get the percentage
		if( float.IsInfinity( aPerc ) || float.IsNaN( aPerc ) )
			aPerc = 0.0f;
		return aPerc;
	}
	public void NextPhase() {
		mCurrCheckpointCounter++;
		mTimeCurrent = 0.0f;
		// With two phases, the second advance makes the index 2, which is at least the count of 2,
		// so the timer ends.
		if( mCheckpointsCounter <= mCurrCheckpointCounter ) {
			mIsRunning = false;
			mIsEnded = true;
		}
	}
	public void Update() {
		if( mIsRunning ) {
			mTimeCurrent += Time.deltaTime;
			// Only one phase advances per frame, and any overshoot is dropped because NextPhase
			// resets the time.
			if( mTimeCurrent >= mCheckpoints[ mCurrCheckpointCounter ] )
				NextPhase();
		}
	}
	public void Start() {
		mIsRunning = true;
		mIsEnded = false;
		mCurrCheckpointCounter = 0;
		mTimeCurrent = 0.0f;
	}
	public void End() {
		// This places the index one past the last phase, as a finished NextPhase does.
		mCurrCheckpointCounter = mCheckpointsCounter;
		mIsRunning = false;
		mIsEnded = true;
	}
}
