/*
 * Feeding spends one TAGa from storage for 1 exp and returns false when there is none. Harvesting
 * first asks storage whether one trungga fits, then plays the attached AudioSource and adds the
 * egg. Every enable spawns the Phaono prefab from Resources at the animal's position.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConGaTrung : VatNuoi
{
    private GameObject effect;

    public ConGaTrung()
    {

    }

    public override bool AChoAn()
    {
        if (NhaKhoManager.Instance.getTAGa() > 0)
        {
            NhaKhoManager.Instance.addTAGa(-1);
            LevelManager.Instance.addExp(1);
            return true;
        }
        else
            return false;
    }

    public override bool AThuHoach()
    {
        if (NhaKhoManager.Instance.checkKhoHangHoa("trungga", 1))
        {
            GetComponent<AudioSource>().Play();
            NhaKhoManager.Instance.addTrungGa(1);
            // This grants a fixed 2 exp, not the exp field used by the other animals.
            LevelManager.Instance.addExp(2);
            return true;
        }
        else
            return false;
    }
    private void OnEnable()
    {
        effect = Resources.Load("Phaono", typeof(GameObject)) as GameObject;
        Instantiate(effect, transform.position, Quaternion.identity);
    }
}
