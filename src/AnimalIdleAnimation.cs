/*
 * While fed is true, the animal wanders near the local position recorded in Awake: each time its
 * wait expires it picks a random target, turns to face it and walks there, then idles until the
 * next wait ends. The flags checkDi, checkIdle and checkDirection stop the Spine animation name
 * and facing from being reassigned every frame. When fed is false, Update does nothing and the
 * last animation keeps playing.
 */
using Spine.Unity;
using UnityEngine;

public class AnimalIdleAnimation : MonoBehaviour
{
    public bool fed;

    public string idle;
    public string walk;
    public string ssThuHoach;
    public string doi;

    public int startOrder;

    private Vector3 originPos;
    private Vector3 newPos;
    private float idleTime;
    private float nextTime;
    bool checkDi = false;
    bool checkIdle = false;
    bool checkDirection = false;

    SkeletonAnimation sa;

    private void Awake()
    {
        sa = GetComponent<SkeletonAnimation>();
        originPos = transform.localPosition;
    }

    private void Update()
    {
        if (fed)
        {
            if (Time.time > nextTime)
            {
                // The int overload of Random.Range excludes 30, so each wait lasts 10 to 29
                // seconds.
                idleTime = Random.Range(10, 30);
                // Offsets are taken from originPos, not the current spot, so targets stay within
                // 0.3 on x and 0.1 on y of the start.
                newPos = originPos + new Vector3(Random.Range(-0.3f, 0.3f), Random.Range(-0.1f, 0.1f), 0f);
                nextTime = Time.time + idleTime;
            }

            if (transform.localPosition != newPos)
            {
                if (checkDirection == false)
                {
                    if (transform.localPosition.x > newPos.x)
                    {
                        transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, 1f);
                    }
                    else
                    {
                        transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, 1f);
                    }
                    checkDirection = true;
                }
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, newPos, 0.25f * Time.deltaTime);

                if (checkDi == false)
                {
                    checkIdle = false;
                    checkDirection = false;
                    sa.AnimationName = walk;
                    checkDi = true;
                }

            }
            else
            {
                checkDi = false;
                if (checkIdle == false)
                {
                    sa.AnimationName = idle;
                    checkIdle = true;
                }
            }
        }
    }
}
