/*
 * Cycles a boat and three customers. Start schedules thuyentoi after eight seconds;
 * CustomerOutBroat sails thuyen to pos2, then LetGoSell draws customers from customerPool one at a
 * time and customerIn walks each to its slot. After the player deals with a customer, customerOut
 * walks it to posCustomers[3] and Againboat counts it aboard; the third boarding sends the boat to
 * pos3 through broatgo, after which it jumps back to pos1 and sails in again. idvao and idtest
 * carry the current arriving and leaving customer between these calls.
 */
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ControllerCustomer : MonoBehaviour
{

   

    public static ControllerCustomer Instance;
    public Transform[] posCustomers;
    public GameObject[] nguoikhack;
    bool selectAnimation;
    /// <summary>
    /// Set by TouchCustomers.OnMouseDown to the clicked customer's index, then read by customerOut.
    /// </summary>
    public int idtest;
    /// <summary>
    /// Index of the arriving customer, taken from its TouchCustomers.index; it picks both the
    /// nguoikhack entry and the posCustomers slot.
    /// </summary>
    public int idvao;
    public GameObject thuyen;
    public Transform pos1;
    public Transform pos2;
    public Transform pos3;
    private GameObject dcchon;

    private ArrayList customerPool = new ArrayList();
    /// <summary>
    /// customerPoolCount must equal customerPool.Count so Random.Range(0, customerPoolCount) stays
    /// in range. The reset to 3 assumes nguoikhack has three entries.
    /// </summary>
    int customerPoolCount = 3;
    /// <summary>
    /// Counts customers that have boarded; reset to zero when the third one starts the departure.
    /// </summary>
    int nbCustomerDownbroat;
    void Start()
    {
        Instance = this;
        Invoke("thuyentoi", 8f);

        for(int i=0;i<nguoikhack.Length;i++)
        {
            customerPool.Add(nguoikhack[i]);
        }

    }
    public void customerIn()
    {
        nguoikhack[idvao].SetActive(true);
        // The 15-second walk matches TouchCustomers.OnBox (13 + 2 seconds) and the wait in
        // standing, so the customer becomes clickable and switches to its idle animation on
        // arrival.
        iTween.MoveTo(nguoikhack[idvao], iTween.Hash("position", posCustomers[idvao].position, "time", 15, "easetype", iTween.EaseType.linear));
        nguoikhack[idvao].GetComponent<SkeletonAnimation>().AnimationName = "dibo";
        nguoikhack[idvao].GetComponent<SkeletonAnimation>().timeScale = 1;
        // Customer 0 faces the opposite way from customers 1 and 2; selectAnimation records which
        // idle animation standing should use.
        if (idvao == 0)
        {
            selectAnimation = true;
            nguoikhack[0].transform.eulerAngles = new Vector2(0, 0);
        }
        else if (idvao == 1 || idvao == 2)
        {
            selectAnimation = false;
            nguoikhack[idvao].transform.eulerAngles = new Vector2(0, 180);
        }
        StartCoroutine(standing(nguoikhack[idvao]));
    }
    IEnumerator standing(GameObject CustomerTarGet)
    {
        // selectAnimation is read before the first yield, so a later customerIn call cannot change
        // the choice for this customer.
        if (!selectAnimation)
        {
            yield return new WaitForSeconds(15);
            CustomerTarGet.GetComponent<SkeletonAnimation>().AnimationName = "animation";
            CustomerTarGet.GetComponent<SkeletonAnimation>().timeScale = 0.5f;
        }
        else if(selectAnimation)
        {
            yield return new WaitForSeconds(15);
            CustomerTarGet.GetComponent<SkeletonAnimation>().AnimationName = "dungim";
            CustomerTarGet.GetComponent<SkeletonAnimation>().timeScale = 0.5f;
        }
       
    }
    public void customerOut()
    {
        // Clears the click flag so batboxx will not re-enable this customer's collider while it
        // leaves.
        nguoikhack[idtest].GetComponent<TouchCustomers>().checkbox = false;
        iTween.MoveTo(nguoikhack[idtest], iTween.Hash("position", posCustomers[3].position, "time", 15, "easetype", iTween.EaseType.linear));
        nguoikhack[idtest].GetComponent<SkeletonAnimation>().AnimationName = "dibo";
        nguoikhack[idtest].GetComponent<SkeletonAnimation>().timeScale = 1;
        if (idtest == 0)
        {
            nguoikhack[0].transform.eulerAngles = new Vector2(0, 180);
        }
        else if (idtest == 1 || idtest == 2)
        {
            nguoikhack[idtest].transform.eulerAngles = new Vector2(0, 0);
        }
        StartCoroutine(Againboat(nguoikhack[idtest]));
    }
    IEnumerator Againboat(GameObject Customer)
    {
        // After two seconds the leaving customer is drawn at sorting order 15; the remaining 13
        // seconds finish the 15-second walk before it is counted aboard and hidden.
        yield return new WaitForSeconds(2);
        Customer.GetComponent<Renderer>().sortingOrder = 15;
        yield return new WaitForSeconds(13);
        thuyendi();
        Customer.SetActive(false);
    }

    private void thuyentoi()
    {
        StartCoroutine(CustomerOutBroat());
    }
    private void thuyendi()
    {
        nbCustomerDownbroat++;

        // The boat leaves only after three customers have gone through customerOut, so it waits
        // until then.
        if(nbCustomerDownbroat ==3)
        {
            SoundController.Instance.playsound(5);
            nbCustomerDownbroat = 0;
            StartCoroutine(broatgo());
            thuyen.GetComponent<Animator>().enabled = true;
            thuyen.transform.GetChild(0).GetComponent<ParticleSystem>().loop = true;
        }

    }
    IEnumerator broatgo()
    {
        yield return new WaitForSeconds(1);
        iTween.MoveTo(thuyen, iTween.Hash("position", pos3.position, "time", 8, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(8);
        thuyen.SetActive(false);
        thuyen.transform.position = new Vector2(pos1.position.x, pos1.position.y);
        // Int overload: the boat sails in again after 3 or 4 seconds.
        yield return new WaitForSeconds(Random.Range(3, 5));
        thuyentoi();
    }
    IEnumerator CustomerOutBroat()
    {
        yield return new WaitForSeconds(1);
        thuyen.SetActive(true);
        thuyen.GetComponent<Animator>().enabled = true;
        thuyen.transform.GetChild(0).GetComponent<ParticleSystem>().loop = true;
        iTween.MoveTo(thuyen, iTween.Hash("position", pos2.position, "time", 8, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(8);
        SoundController.Instance.playsound(5);
        thuyen.GetComponent<Animator>().enabled = false;
        thuyen.transform.GetChild(0).GetComponent<ParticleSystem>().loop = false;
        yield return new WaitForSeconds(1);
        LetGoSell();

    }
    void LetGoSell()
    {
        if (customerPool.Count > 0)
        {
            // Example with three customers: the first draw picks 0 to 2 and the count drops to 2,
            // the next picks 0 or 1, then 0; the fourth call finds the pool empty.
            int i = Random.Range(0, customerPoolCount);
            dcchon = customerPool[i] as GameObject;
            idvao = dcchon.GetComponent<TouchCustomers>().index;
            customerPool.RemoveAt(i);
            customerPoolCount--;
            customerIn();
            randomCustomerOut();
        }
        else
        {
            // Refilling schedules no further LetGoSell, so spawning pauses until the next boat
            // arrival calls it.
            customerPoolCount = 3;
            for (int i = 0; i < nguoikhack.Length; i++)
            {
                customerPool.Add(nguoikhack[i]);
            }
        }
    }
    void randomCustomerOut()
    {
        // Int overload: the next customer comes 3 to 9 seconds later.
        Invoke("LetGoSell", Random.Range(3, 10));
    }
}
