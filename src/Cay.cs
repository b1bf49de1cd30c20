/*
 * A ground tree whose facing is randomised on Awake; chatCay removes it and rewards the player,
 * and checkvitri shows while an OnGround object overlaps it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cay : MonoBehaviour
{
    public int id;
    public bool coTheChat;
    public GameObject checkvitri;
    private OnGroundItem ongroundItem;
    private Animator animator;

    private void Awake()
    {
        ongroundItem = GetComponent<OnGroundItem>();
        animator = GetComponent<Animator>();
        // Integer Range excludes 2, so about half of trees are mirrored on x; z scale is forced to
        // 1.
        int random = Random.Range(0, 2);
        transform.localScale = new Vector3(random == 0 ? transform.localScale.x : -transform.localScale.x, transform.localScale.y, 1);
    }
    public void chatCay()
    {
        // Removing the collider first stops further hits during the 2 s before destruction.
        Destroy(GetComponent<PolygonCollider2D>());
        // Frees each ODat the item covered.
        foreach (ODat o in ongroundItem.getCacODatAnhHuong())
        {
            o.setUse(false);
        }
        LevelManager.Instance.addExp(10);
        Currency.Instance.addGold(10);
        ControllerSaverCay.Instance.luulai(id);
        Destroy(gameObject, 2);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("OnGround"))
        {
            checkvitri.SetActive(true);
            // Each entry starts its own 10 s timer, so an earlier timer can hide the marker while
            // something still overlaps.
            StartCoroutine(tatde());
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if(other.gameObject.layer == LayerMask.NameToLayer("OnGround"))
        {
            checkvitri.SetActive(false);
        }
    }
    IEnumerator tatde()
    {
        yield return new WaitForSeconds(10);
        checkvitri.SetActive(false);
    }
}
