using UnityEngine;

public class ODat : MonoBehaviour
{
    [SerializeField]
    private int id;//dinh dang theo toa do cua minh, vi du tang 1, dong 2 -> 12
    private bool used;
    /// <summary>
    /// Plots count as hired by default until set otherwise.
    /// </summary>
    private bool hired = true;
    
    public int getId()
    {
        return id;
    }
    public void setId(int id)
    {
        this.id = id;
    }

    public void setUse(bool b)
    {
        used = b;
    }

    public void setHired(bool b)
    {
        hired = b;
    }

    public bool getHired()
    {
        return hired;
    }

    public bool getUsed()
    {
        return used;
    }
}
