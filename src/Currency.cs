using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

// Khai báo lớp Currency để quản lý tiền tệ trong game.
public class Currency : MonoBehaviour
{
    // Instance của lớp Currency để có thể truy cập từ bất kỳ đâu trong game.
    public static Currency Instance;

    // Biến tham chiếu đến các Text đại diện cho số lượng vàng và kim cương trong UI.
    public Text coinText, diamondText;

    // Biến lưu số lượng vàng và kim cương hiện tại của người chơi.
    private int gold, diamond;

    private static Dictionary<string, int> dx;

    // Thuộc tính Gold để lấy số vàng, đảm bảo giá trị luôn >= 0.
    public int Gold
    {
        // Negative gold is clamped to zero here on read, so the field itself can go below zero
        // until this getter runs.
        get
        {
            if (gold < 0)
            {
                gold = 0;
            }
            return gold;
        }
    }

    // Thuộc tính Diamond để lấy số kim cương, đảm bảo giá trị luôn >= 0.
    public int Diamond
    {
        get
        {
            if (diamond < 0)
            {
                diamond = 0;
            }
            return diamond;
        }
    }

    /// <summary>
    /// Được gọi khi đối tượng được kích hoạt lần đầu.
    /// </summary>
    private void Awake()
    {
        Instance = this;

        // Tải số lượng tiền tệ từ PlayerPrefs.
        load();
        // Cập nhật giao diện UI hiển thị số lượng tiền tệ.
        coinText.text = Gold + string.Empty;
        diamondText.text = "" + Diamond;
    }

    // Hàm tải giá trị tiền tệ từ PlayerPrefs.
    private void load()
    {
        int first = PlayerPrefs.GetInt("loadMoneyFirstTime");
        if (first == 0)
        {
            PlayerPrefs.SetInt("gold", 1000);
            PlayerPrefs.SetInt("diamond", 100);
            PlayerPrefs.SetInt("loadMoneyFirstTime", 1);
        }
        // On first launch the flag reads 0, so the starting 1000 gold and 100 diamonds are written
        // before being read back.
        gold = PlayerPrefs.GetInt("gold");
        diamond = PlayerPrefs.GetInt("diamond");
    }

    // Hàm thêm một lượng vàng vào số vàng hiện có.
    public void addGold(int amout)
    {
        // No lower bound is checked; a negative amount can push gold below zero, and that value is
        // saved as is.
        gold += amout;
        PlayerPrefs.SetInt("gold", gold);
        // Shows the raw field, so a negative balance would show here rather than the clamped
        // value.
        coinText.text = gold + string.Empty;
    }

    // Hàm thêm một lượng kim cương vào số kim cương hiện có.
    public void addDiamond(int amout)
    {
        diamond += amout;
        PlayerPrefs.SetInt("diamond", diamond);
        diamondText.text = "" + Diamond;
    }

    // Trả về số lượng kim cương tương ứng với số giây.
    public int getDiamondCost(int second)
    {
        // One diamond per started 240 seconds, at least 1: 0 s costs 1, 239 s costs 1, 240 s costs
        // 2.
        return second / 240 + 1;
    }

    public int DiamondInsteadGold(int goldAmout)
    {
        // One diamond per started 100 gold, at least 1: 50 gold gives 1, 250 gold gives 3.
        return ((goldAmout / 100) + 1);
    }

    // Coroutine tạo hiệu ứng hiển thị khi thêm hoặc giảm tiền.
    IEnumerator addMoneyEffect()
    {
        // iTween có tác dụng tạo ra một animation nhỏ bằng Hash Table/ Hashtable.
        iTween.ScaleTo(coinText.gameObject, iTween.Hash("scale", new Vector3(1.1f, 1.1f, 1.0f), "time", 0.25f, "easeType", iTween.EaseType.easeOutBounce));
        // Waits for the 0.25 s grow tween to finish before shrinking back to normal size.
        yield return new WaitForSeconds(0.25f);
        iTween.ScaleTo(coinText.gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.25f, "easeType", iTween.EaseType.easeInOutBounce));
    }

    /// <summary>
    /// Trả về số lượng kim cương theo tên hạt giống.
    /// </summary>
    /// <returns>Số lượng kim cương.</returns>
    public int getHgDiamondCost(string tenHg)
    {
        switch (tenHg)
        {
            case "lua":
                return 1;
            case "ngo":
                return 2;
            case "khoai":
                return 3;
            case "mia":
                return 4;
            case "dau":
                return 5;
            case "carot":
                return 6;
            case "bingo":
                return 7;
            case "duahau":
                return 8;
        }
        // Any unlisted seed name, including null, costs 0 diamonds.
        return 0;
    }
}
