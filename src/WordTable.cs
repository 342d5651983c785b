/*
 * Supplies a word challenge's text and progress: the description comes from a format table picked
 * by type and filled with value and time, titles come from the key or a given number, and the
 * subtitle is the stage word looked up in WordManager by key. Clear status is kept in PlayerPrefs.
 */
using UnityEngine;

public class WordTable : ChallengeInfo {

    /// <summary>
    /// Indexed by type, with placeholders {0} for value and {1} for time; type 3 with value 500 and
    /// time 30 gives "Score 500 points \nin less than 30s".
    /// </summary>
    public static string[] missionDesc = {
       string.Empty,
       "Complete the word",
      "Score {0} points",
      "Score {0} points \nin less than {1}s",
      "Change the ball's color\n {0} times"
    };

    public int key;
    public int type;
    public int value;
    public int speed;
    public int time;

    public WordTable( int _key, int _type, int _value, int _speed, int _time ) {
        key = _key;
        type = _type;
        value = _value;
        speed = _speed;
        time = _time;
    }

    public override string GetDesc() {
        // Types past the table's end yield an empty description.
        if ( missionDesc.Length > type ) {
            return string.Format( missionDesc[type], value, time );
        }
        return string.Empty;
    }

    public override string GetTitle() {
        return string.Format( "Word {0}", key );
    }

    public override string GetTitle( int number ) {
        return string.Format( "Word {0}", number );
    }

    public override string GetSubTitle() {
        WordStageInfo info = MonoSingleton<WordManager>.Instance.GetStageInfo( key );
        // A key with no stage info leaves the subtitle empty.
        if ( info != null ) {
            return info.word;
        }
        return string.Empty;
    }

    public void OnStart() {
        Player.Instance.scoreType = Player.ScoreType.WORD;
    }

    public  bool CheckSuccess(  ) {
        return false;
    }

    public void AsClear() {
        // IsCleared reads the same "WORD_{key}" entry, so key 7 stores 1 under "WORD_7".
        PlayerPrefs.SetInt( string.Format( "WORD_{0}", this.key ), 1 );
    }

    public override bool IsCleared() {
        // An entry that was never written reads as 0, so the word counts as not cleared.
        return PlayerPrefs.GetInt( string.Format( "WORD_{0}", this.key ), 0 ) == 1;
    }
}
