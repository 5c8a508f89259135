/*
 * Fills the four Text labels of one ranking row: rank and score are written as integer strings,
 * and date and time are copied unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ranking_Item : MonoBehaviour
{
    [SerializeField, Header("順位")]
    private Text mRank;
    [SerializeField, Header("スコア")]
    private Text mScore;
    [SerializeField, Header("日付")]
    private Text mDate;
    [SerializeField, Header("時間")]
    private Text mTime;

    public void SetData(int _rank, int _score, string _date, string _time)
    {
        mRank.text = _rank.ToString();
        mScore.text = _score.ToString();
        mDate.text = _date;
        mTime.text = _time;
    }
}
