/*
 * Shows the player's money in a Text, refreshing it at Start and then every half second. It also
 * opens the shop scene and offers a helper that inserts group separators into a number string.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour
{

    public Text text;

    void Start ()
	{
		FreashCoins ();
		// The first repeat comes 0.01 seconds after Start and then every 0.5 seconds, so changes
		// to money show within half a second.
		InvokeRepeating ("FreashCoins", 0.01f, .5f);
	}

	void FreashCoins ()
	{
		
		text.text = "" + Main.Sington ().GetUserData ().money;
	}

	public void OnShop()
	{
		ChangeScene.StartChange ("Shop", 2f);
	}

    #region 数字格式化带，（分隔符的格式化字符串）
    /// <summary>
    /// 数字格式化带，（分隔符的格式化字符串）
    /// </summary>
    /// <param name="targetString">格式化源</param>
    /// <param name="targetSeparatedCount">分隔作为单位</param>
    /// <param name="targetSeparatedString">分隔的字符串</param>
    /// <returns>格式化字符串</returns>
    public static string ToSeparatedNumber(string targetString, int targetSeparatedCount = 3, string targetSeparatedString = ",")
    {

        int digitCount = 0;
        int nPoint = targetString.LastIndexOf(".");

        if (nPoint == -1) nPoint = targetString.Length;


        // The loop walks the integer part from right to left, and inserting at i shifts only
        // characters already counted. For "1234567", commas go in at 4 and then at 1, giving
        // "1,234,567"; the i != 0 test keeps a separator off the front.
        for (int i = nPoint - 1; i >= 0; i--)
        {
            digitCount++;
            if (digitCount % targetSeparatedCount == 0 && digitCount != 0 && i != 0)
            {
                targetString = targetString.Insert(i, targetSeparatedString);
            }
        }
        return targetString;

    }
    #endregion 数字格式化带，（分隔符的格式化字符串）
}
