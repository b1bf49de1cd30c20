/*
 * Feeding spends one TACuu from storage for 1 exp and returns false when there is none. Harvesting
 * first asks storage whether one longcuu fits, then plays the attached AudioSource, adds the wool
 * and grants exp. Every enable spawns the Phaono prefab from Resources at the animal's position.
 */
using UnityEngine;

public class ConCuu : VatNuoi
{
    private GameObject effect;
    public ConCuu()
    {

    }

    public override bool AChoAn()
    {
        if (NhaKhoManager.Instance.getTACuu() > 0)
        {
            NhaKhoManager.Instance.addTACuu(-1);
            LevelManager.Instance.addExp(1);
            return true;
        }
        else
            return false;
    }

    public override bool AThuHoach()
    {
        // A false return leaves storage, sound and exp unchanged.
        if (NhaKhoManager.Instance.checkKhoHangHoa("longcuu", 1))
        {
            GetComponent<AudioSource>().Play();
            NhaKhoManager.Instance.addLongCuu(1);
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
