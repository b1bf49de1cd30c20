/*
 * Feeding spends one TABo from storage for 1 exp and returns false when there is none. Harvesting
 * first asks storage whether one thitbo fits, then plays the attached AudioSource, adds the meat
 * and grants exp. Every enable spawns the Phaono prefab from Resources at the animal's position.
 */
using UnityEngine;

public class ConBoThit : VatNuoi
{
    private GameObject effect;

    public ConBoThit()
    {

    }

    public override bool AChoAn()
    {
        if (NhaKhoManager.Instance.getTABo() > 0)
        {
            NhaKhoManager.Instance.addTABo(-1);
            LevelManager.Instance.addExp(1);
            return true;
        }
        else
            return false;
    }

    public override bool AThuHoach()
    {
        // A false return leaves storage, sound and exp unchanged.
        if (NhaKhoManager.Instance.checkKhoHangHoa("thitbo", 1))
        {
            GetComponent<AudioSource>().Play();
            NhaKhoManager.Instance.addThitBo(1);
            LevelManager.Instance.addExp(exp);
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
