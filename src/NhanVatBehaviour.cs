/*
 * Walks one customer figure through three phases after setPos: di walks to the target, xem wanders
 * around it for a while, and ve walks to the end point, where the object destroys itself. When
 * browsing ends it makes one purchase through ShopBanHang. The sign of scaleIndex applied to the x
 * scale sets the facing, and changedAnim keeps each animation from restarting every frame.
 */
using UnityEngine;
using Spine.Unity;

public class NhanVatBehaviour : MonoBehaviour
{
    public int scaleIndex;
    private Vector2 startPos;
    private Vector2 targetPos;
    private Vector2 endPos;
    private Vector2 tempPos;

    private bool di;
    private bool xem;
    private bool ve;

    private int solanxem;
    private float nextTime;

    private SkeletonAnimation anim;
    public string dibo;
    public string dungim;

    private bool changedAnim;

    private void Awake()
    {
        anim = GetComponent<SkeletonAnimation>();
    }

    /// <summary>
    /// Nothing moves until this is called, since all three phase flags start false.
    /// </summary>
    public void setPos(Vector2 p1, Vector2 p2, Vector2 p3)
    {
        startPos = p1;
        transform.position = p1;
        targetPos = p2;
        endPos = p3;
        di = true;
    }

    private void Update()
    {
        if (di)
        {
            if(!changedAnim)
            {
                changedAnim = true;
                anim.AnimationName = dibo;
                transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x) *scaleIndex, transform.localScale.y, 1);
            }
            // Moves at 0.3 units per second; MoveTowards lands exactly on the target once within
            // one step, which lets the exact x comparison below succeed.
            transform.position = Vector2.MoveTowards(transform.position, targetPos, 0.3f * Time.deltaTime);
            if (transform.position.x == targetPos.x)
            {
                xem = true;
                di = false;
                changedAnim = false;
            }
        }
        else if (xem)
        {
            if (Time.time > nextTime)
            {
                // The next hop comes 3 to 9 whole seconds later, since integer Random.Range
                // excludes its upper bound; nextTime starts at 0, so the first hop is immediate.
                nextTime = Time.time + Random.Range(3, 10);
                // Hop points stay within 0.4 left or right of the target and 0.2 to 0.3 above it.
                tempPos = new Vector2(targetPos.x + Random.Range(-0.4f, 0.4f), targetPos.y + Random.Range(0.2f, 0.3f));
                anim.AnimationName = dibo;
                if (transform.position.x< tempPos.x)
                {
                    transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x) * scaleIndex, transform.localScale.y, 1);
                }
                else
                {
                    transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x) * -scaleIndex, transform.localScale.y, 1);
                }
                // Checked before the increment, so after five hops the sixth timer tick makes the
                // purchase and switches to ve.
                if (solanxem == 5)
                {
                    xem = false;
                    ShopBanHang.Instance.khachDenMuaHang();
                    changedAnim = false;
                    ve = true;
                }
                changedAnim = false;
                solanxem++;
            }
            transform.position = Vector2.MoveTowards(transform.position, tempPos, 0.3f * Time.deltaTime);
            if (transform.position.x == tempPos.x && !changedAnim)
            {
                changedAnim = true;
                anim.AnimationName = dungim;
            }
        }
        else if(ve)
        {
            transform.position = Vector2.MoveTowards(transform.position, endPos, 0.3f * Time.deltaTime);
            if (!changedAnim)
            {
                changedAnim = true;
                anim.AnimationName = dibo;
                transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x) * scaleIndex, transform.localScale.y, 1);
            }
            if (transform.position.x == endPos.x)
            {
                Destroy(gameObject);
            }
        }
    }
}
