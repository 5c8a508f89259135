/*
 * Loads up to 99 saved scores for the current stage in Awake, splits each saved timestamp into a
 * reordered date and a time, and counts the scores that are zero or above into max. After
 * InfiniteScroll setup it sizes the content to max rows with elastic scrolling. Each updated row
 * shows the score at its index with a 1-based rank, or is hidden when no score exists there.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(InfiniteScroll))]
public class Ranking_ItemManager : UIBehaviour, IInfiniteScrollSetup
{
    private const int MAX_SCORE_NUM = 99;

    [SerializeField]
    private ScrollRect scrollRect;
    private string[] mStrSplit;

    [Range(1, 999)]
    [SerializeField]
    public int max = 30;
    private int[] mScoreList = new int[MAX_SCORE_NUM];
    private string[] mDateList = new string[MAX_SCORE_NUM];
    private string[] mTimeList = new string[MAX_SCORE_NUM];

    void Awake()
    {
        // The inspector value is discarded; max becomes the number of stored scores that are zero
        // or above.
        max = 0;
        for (int i = 0; i < MAX_SCORE_NUM; i++)
        {
            mScoreList[i] = GameSaveData.LoadScoreData( Main_StageManager.GetStageNo(), i);

            if ( 0 <= mScoreList[i] )
            {
                mDateList[i] = GameSaveData.LoadScoreDate(Main_StageManager.GetStageNo(), i);
                // The space splits the date from the time, and the date is then split on slashes.
                mStrSplit = mDateList[i].Split(' ');
                mDateList[i] = mStrSplit[0];
                mTimeList[i] = mStrSplit[1];
                mStrSplit = mDateList[i].Split('/');
                // Reorders the three slash-separated parts; for example, "A/B/C T" gives the date
                // "C/A/B" and the time "T".
                mDateList[i] = mStrSplit[2] + "/" + mStrSplit[0] + "/" + mStrSplit[1];
                max++;
            }
        }
    }

    public void OnPostSetupItems()
    {
        InfiniteScroll infiniteScroll = GetComponent<InfiniteScroll>();

        infiniteScroll.onUpdateItem.AddListener(OnUpdateItem);
        scrollRect.movementType = UnityEngine.UI.ScrollRect.MovementType.Elastic;

        RectTransform rectTransform = GetComponent<RectTransform>();
        Vector2 size = rectTransform.sizeDelta;
        // Height is ItemScale times the counted scores; for example, ItemScale 100 with 12 scores
        // gives 1200.
        size.y = infiniteScroll.ItemScale * max;
        rectTransform.sizeDelta = size;
    }

    public void OnUpdateItem(int rankCount, GameObject obj)
    {
        if (rankCount < 0 || rankCount >= max || mScoreList[rankCount] < 0)
        {
            obj.SetActive(false);      // データの実体がない子オブジェクトは非表示にする
        }
        else
        {
            obj.SetActive(true);
            Ranking_Item item = obj.GetComponent<Ranking_Item>();
            // Index 0 is shown as rank 1.
            item.SetData( rankCount + 1, mScoreList[rankCount], mDateList[rankCount], mTimeList[rankCount] );
        }
    }
}
