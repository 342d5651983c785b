/*
 * A race track row: its title is "Track" plus its key, its description is the points to score, and
 * its cleared state is a saved flag.
 */
using UnityEngine;

public class RaceTable : ChallengeInfo {

    public int key;
    public int value;

    public RaceTable( int _key, int _value ) {
        key = _key;
        value = _value;
    }

    public override string GetDesc() {
        return string.Format( "Score {0} points", value );
    }

    public override string GetTitle() {
        return string.Format( "Track {0}", key );
    }

    public override string GetTitle( int number ) {
        return string.Format( "Track {0}", number );
    }

    public override string GetSubTitle() {
        return string.Empty;
    }

    /// <summary>
    /// Clearance persists under "RACE_" plus key.
    /// </summary>
    public override bool IsCleared() {
        // Only a saved 1 counts. Key 2 reads RACE_2, and a missing key gives 0, so the track is
        // not cleared.
        return PlayerPrefs.GetInt( string.Format( "RACE_{0}", this.key ), 0 ) == 1;
    }
}
