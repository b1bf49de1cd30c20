/*
 * Tracks the player's stored goods in three groups and keeps them in PlayerPrefs. The groups are
 * house goods, grain, and a group of raw animals, pens, plots and machines. Awake publishes the
 * single Instance and runs Load, which seeds starting stock on the first run and then copies every
 * saved count into fields. The house goods and the grain each have a capacity of 25 plus 25 per
 * level, and their add methods refuse any change that would push the group total past it.
 * String-keyed getItem, addItem and the check methods route a name to the right group through
 * switch tables. Each accepted change is written to PlayerPrefs at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NhaKhoManager : MonoBehaviour {

    /// <summary>
    /// Static handle to the active manager, assigned in Awake. It is null until this component has
    /// awakened, and a second instance in a scene would overwrite it.
    /// </summary>
    public static NhaKhoManager Instance;

    //------------------FOR UI---------------
    public GameObject khoLuongUI;
    public GameObject nhaChuaUI;
    /// <summary>
    /// Popup that checkKhoLuongThuc activates when grain would overflow. Its first child must carry
    /// a UI Text component, because that child's text is overwritten with the full-silo message.
    /// </summary>
    public GameObject upgradeKhoLuong;
    public GameObject imgKhoLuong;
    public GameObject eLua;
    public GameObject eDau;
    public GameObject eCarot;
    public GameObject eMia;
    public GameObject eNgo;
    public GameObject eKhoai;
    public GameObject eBiNgo;
    public GameObject eDuaHau;
    //------------------FOR UI---------------

    //--------HOUSE--------
    int lvlKhoLuongThuc = 1;
    /// <summary>
    /// House storage level, read from the "levelNhaChua" key in Load. Each level adds 25 to
    /// sucChuaNhaChua.
    /// </summary>
    int lvlNhaChua;
    //--------HOUSE--------

    //--------SAVABLE ITEMS AMOUT-------
    int taga;
    int tabo;
    int taheo;
    int tacuu;
    int trungga;
    int suabo;
    int thitheo;
    int longcuu;
    int thitga;
    int thitbo;
    int ganuong;
    int bonuong;
    int heonuong;
    int banhmy;
    int banhkhoai;
    int banhquy;
    /// <summary>
    /// kem, bo and phomai are stored under the keys and item names "banhkem", "banhbo" and
    /// "banhphomai", not their field names. Load, getHangHoa and their add methods must keep using
    /// those strings.
    /// </summary>
    int kem;
    int bo;
    int phomai;
    int duongnau;
    int duongtrang;
    int riu;
    int cua;
    //--------SAVABLE ITEMS AMOUT-------

    //--------GRAIN AMOUT-------

    int lua;
    int ngo;
    int khoai;
    int mia;
    int dau;
    int carot;
    int bingo;
    int duahau;

    //--------GRAIN AMOUT-------

    //--------UNSAVABLE ITEMS-------
    //Raw
    int gatrung;
    int gathit;
    int bosua;
    int bothit;
    int heo;
    int cuu;

    /// <summary>
    /// dattrongcay and the tt counts are owned units, each capped by its max field through
    /// getMaxItem.
    /// </summary>
    int dattrongcay;
    int ttgatrung;
    int ttgathit;
    int ttbosua;
    int ttbothit;
    int ttheo;
    int ttcuu;

    //Machine
    int maytronta;
    int lonuongbanh;
    int maybosua;
    int mayepmia;
    int lonuongthit;

    /// <summary>
    /// Caps start here and are raised only by setupLevel. Load neither reads nor writes them, so
    /// after a reload they return to these starting values no matter which levels setupLevel
    /// handled before.
    /// </summary>
    int maxdattrongcay = 12;
    int maxttgatrung = 1;
    int maxttgathit = 1;
    int maxttbosua = 1;
    int maxttbothit = 1;
    int maxttheo = 1;
    int maxttcuu = 1;

    int maxmaytronta = 1;
    int maxlonuongbanh = 1;
    int maxmaybosua = 1;
    int maxmayepmia = 1;
    int maxlonuongthit = 1;

    //--------UNSAVABLE ITEMS-------

    static Dictionary<string, int> dn;
    static Dictionary<string, int> dp;
    static Dictionary<string, int> dq;
    static Dictionary<string, int> dr;
    static Dictionary<string, int> ds;
    static Dictionary<string, int> dt;
    static Dictionary<string, int> du;
    static Dictionary<string, int> dv;
    static Dictionary<string, int> dw;
    //--------------------UNITY METHOD---------------------
    private void Awake()
    {
        // Publishes the instance before Load, so the static handle is set even while the saved
        // counts are being read.
        Instance = this;

        // Loading in Awake fills the counts before any Start method in the scene can query them.
        Load();
    }
    //--------------------UNITY METHOD---------------------

    //--------------------HOURSE METHODS----------------
    
    private int sucChuaNhaChua
    {
        get
        {
            // Both stores use the same linear rule: 25 plus 25 per level. Level 1 gives 50 slots
            // and level 3 gives 100.
            return 25 + (this.lvlNhaChua * 25);
        }
    }

    public int SucChuaNhaChua
    {
        get
        {
            return this.sucChuaNhaChua;
        }
    }

    /// <summary>
    /// Dry-run test for a house-goods change of amout, which may be negative for removal; nothing
    /// is changed. The group total plus amout must stay between 0 and capacity, and the item's own
    /// count plus amout must not go below 0.
    /// </summary>
    public bool checkKhoHangHoa(string itemName, int amout)
    {
        // Worked example: with total 48 and capacity 50, amout 3 gives 51, which exceeds 50, so
        // the result is false. With amout -60 the sum falls below 0, so the result is also false.
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua && this.getCurrentTotalItemNhaChua() + amout >= 0)
        {
            // Item names here must match the strings used by getHangHoa and addHangHoa. A name not
            // listed falls out of the switch and reaches the final return false.
            switch (itemName)
            {
                case "taga":
                    // Per-item lower bound: if taga is 2, amout -3 gives -1, so removing three is
                    // refused.
                    if (taga + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "tabo":
                    if (tabo + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "taheo":
                    if (taheo + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "tacuu":
                    if (tacuu + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "trungga":
                    if (trungga + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "suabo":
                    if (suabo + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "thitga":
                    if (thitga + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "thitbo":
                    if (thitbo + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "thitheo":
                    if (thitheo + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "longcuu":
                    if (longcuu + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "ganuong":
                    if (ganuong + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "bonuong":
                    if (bonuong + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "heonuong":
                    if (heonuong + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "banhmy":
                    if (banhmy + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "banhkhoai":
                    if (banhkhoai + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "banhquy":
                    if (banhquy + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                // The item name "banhkem" maps to the field kem. The same pattern holds for
                // "banhbo" to bo and "banhphomai" to phomai.
                case "banhkem":
                    if (kem + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "banhbo":
                    if (bo + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "banhphomai":
                    if (phomai + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "duongnau":
                    if (duongnau + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "duongtrang":
                    if (duongtrang + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "riu":
                    if (riu + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "cua":
                    if (cua + amout >= 0)
                    {
                        return true;
                    }
                    return false;      
            }
        }
        // Reached when the capacity test fails or the name is not a house good.
        return false;
    }

    /// <summary>
    /// Grain counterpart of checkKhoHangHoa, with the same bounds against sucChuaLuongThuc. It also
    /// has a side effect: when a request fails because the store would be full, it opens the
    /// upgrade popup. Every grain add method calls this first.
    /// </summary>
    public bool checkKhoLuongThuc(string itemName, int amout)
    {
        // Worked example: at level 1 the capacity is 50. With 48 grain stored, amout 2 passes and
        // amout 3 fails.
        if (this.getCurrentTotalItemKhoLuongThuc() + amout <= sucChuaLuongThuc && getCurrentTotalItemKhoLuongThuc() + amout >= 0)
        {
            switch (itemName)
            {
                case "lua":
                    if (lua + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "ngo":
                    if (ngo + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "khoai":
                    if (khoai + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "mia":
                    if (mia + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "dau":
                    if (dau + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "carot":
                    if (carot + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "bingo":
                    if (bingo + amout >= 0)
                    {
                        return true;
                    }
                    return false;
                case "duahau":
                    if (duahau + amout >= 0)
                    {
                        return true;
                    }
                    return false;
            }
        }
        // Reached after a refused or unrecognised request. The popup appears when the projected
        // total is at or above capacity and not negative. A refusal caused by an item count going
        // below 0 shows no popup.
        if(this.getCurrentTotalItemKhoLuongThuc() + amout >= sucChuaLuongThuc && getCurrentTotalItemKhoLuongThuc() + amout >= 0)
        {
            this.upgradeKhoLuong.SetActive(true);
            // Overwrites the popup's first child text each time, so the same popup object can be
            // shared with other messages.
            this.upgradeKhoLuong.transform.GetChild(0).GetComponent<Text>().text = "The silo is full! Get more space by upgrading your silo.";
        }
        return false;
    }

    /// <summary>
    /// Looks the name up in house goods, then grain, then the raw, pen and machine group. Each
    /// lookup returns -1 for a name it does not know, which moves the search on. "riu" is answered
    /// by getHangHoa, "lua" by getLuongThuc, and an unknown name returns -1 from all three.
    /// </summary>
    public int getItem(string itemName)
    {
        int result = getHangHoa(itemName);
        if(result == -1)
        {
            result = getLuongThuc(itemName);
        }
        if(result == -1)
        {
            result = getUnsavableItem(itemName);
        }
        return result;
    }

    /// <summary>
    /// Grain names go to addLuongThuc, and every other name goes to addHangHoa. A name that neither
    /// switch knows is ignored. Names in the raw, pen and machine group are not handled here; they
    /// go through addUnsavableItem instead.
    /// </summary>
    public void addItem(string itemName, int amout)
    {
        // addLuongThuc reports whether the name is a grain, not whether the amount was stored. A
        // grain add refused for space still returns true and so never falls through to addHangHoa.
        bool isLuongThuc = addLuongThuc(itemName, amout);
        if(!isLuongThuc)
        {   
            addHangHoa(itemName, amout);
        }
    }

    /// <summary>
    /// Restores all state from PlayerPrefs and must run before any getter is used. The max caps are
    /// not touched, so they keep their starting values.
    /// </summary>
    private void Load()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install reads 0 here and
        // takes the seeding branch.
        int checkFirstTime = PlayerPrefs.GetInt("loadFirstTime");
        if (checkFirstTime == 0)
        {
            // Starting stock for a new game: 36 grain in total, under the level-1 silo cap of 50,
            // plus one each of riu and cua. Any key not set here reads back as 0 below.
            PlayerPrefs.SetInt("levelNhaChua", 1);
            PlayerPrefs.SetInt("lvlKhoLuongThuc", 1);
            PlayerPrefs.SetInt("lua", 12);
            PlayerPrefs.SetInt("ngo", 8);
            PlayerPrefs.SetInt("dau", 2);
            PlayerPrefs.SetInt("mia", 2);
            PlayerPrefs.SetInt("carot", 2);
            PlayerPrefs.SetInt("khoai", 2);
            PlayerPrefs.SetInt("bingo", 2);
            PlayerPrefs.SetInt("duahau", 2);
            PlayerPrefs.SetInt("riu", 1);
            PlayerPrefs.SetInt("cua", 1);

            // Set after the seed values, so the seeding branch runs only once per save.
            PlayerPrefs.SetInt("loadFirstTime", 1);
        }
        

        // Levels are read before the counts, although nothing in Load itself depends on that
        // order.
        lvlNhaChua = PlayerPrefs.GetInt("levelNhaChua");
        lvlKhoLuongThuc = PlayerPrefs.GetInt("lvlKhoLuongThuc");

        lua = PlayerPrefs.GetInt("lua");
        ngo = PlayerPrefs.GetInt("ngo");
        dau = PlayerPrefs.GetInt("dau");
        mia = PlayerPrefs.GetInt("mia");
        carot = PlayerPrefs.GetInt("carot");
        khoai = PlayerPrefs.GetInt("khoai");
        bingo = PlayerPrefs.GetInt("bingo");
        duahau = PlayerPrefs.GetInt("duahau");

        taga = PlayerPrefs.GetInt("taga");
        tabo = PlayerPrefs.GetInt("tabo");
        taheo = PlayerPrefs.GetInt("taheo");
        tacuu = PlayerPrefs.GetInt("tacuu");
        trungga = PlayerPrefs.GetInt("trungga");
        suabo = PlayerPrefs.GetInt("suabo");
        thitheo = PlayerPrefs.GetInt("thitheo");
        longcuu = PlayerPrefs.GetInt("longcuu");
        thitga = PlayerPrefs.GetInt("thitga");
        thitbo = PlayerPrefs.GetInt("thitbo");
        ganuong = PlayerPrefs.GetInt("ganuong");
        bonuong = PlayerPrefs.GetInt("bonuong");
        heonuong = PlayerPrefs.GetInt("heonuong");
        banhmy = PlayerPrefs.GetInt("banhmy");
        banhkhoai = PlayerPrefs.GetInt("banhkhoai");
        banhquy = PlayerPrefs.GetInt("banhquy");
        // These three keys differ from their field names; they must match the keys written by
        // addKem, addBo and addPhoMai.
        kem = PlayerPrefs.GetInt("banhkem");
        bo = PlayerPrefs.GetInt("banhbo");
        phomai = PlayerPrefs.GetInt("banhphomai");
        duongnau = PlayerPrefs.GetInt("duongnau");
        duongtrang = PlayerPrefs.GetInt("duongtrang");
        riu = PlayerPrefs.GetInt("riu");
        cua = PlayerPrefs.GetInt("cua");


        // The raw, pen and machine counts are restored from PlayerPrefs like the other groups,
        // even though their section is labelled unsavable.
        dattrongcay = PlayerPrefs.GetInt("dattrongcay");
        ttgatrung = PlayerPrefs.GetInt("ttgatrung");
        ttgathit = PlayerPrefs.GetInt("ttgathit");
        ttbosua = PlayerPrefs.GetInt("ttbosua");
        ttbothit = PlayerPrefs.GetInt("ttbothit");
        ttheo = PlayerPrefs.GetInt("ttheo");
        ttcuu = PlayerPrefs.GetInt("ttcuu");

        maytronta = PlayerPrefs.GetInt("maytronta");
        lonuongbanh = PlayerPrefs.GetInt("lonuongbanh");
        maybosua = PlayerPrefs.GetInt("maybosua");
        mayepmia = PlayerPrefs.GetInt("mayepmia");
        lonuongthit = PlayerPrefs.GetInt("lonuongthit");

        gatrung = PlayerPrefs.GetInt("gatrung");
        gathit = PlayerPrefs.GetInt("gathit");
        bosua = PlayerPrefs.GetInt("bosua");
        bothit = PlayerPrefs.GetInt("bothit");
        heo = PlayerPrefs.GetInt("heo");
        cuu = PlayerPrefs.GetInt("cuu");
    }

    /// <summary>
    /// No upper limit on the level. Each call raises house capacity by 25 and saves the new level
    /// at once.
    /// </summary>
    public void lvlUpNhaChua()
    {
        this.lvlNhaChua += 1;
        PlayerPrefs.SetInt("levelNhaChua", this.lvlNhaChua);
    }

    /// <summary>
    /// Sum of all 23 house-good counts. It is recomputed on every call, so it always reflects the
    /// current fields; the add and check methods call it for each request.
    /// </summary>
    public int getCurrentTotalItemNhaChua()
    {
        return this.taga + this.tabo + this.taheo + tacuu + trungga +suabo +thitheo +
               longcuu+this.thitga+this.thitbo+this.ganuong+this.bonuong+this.heonuong+
               this.banhmy+this.banhkhoai+this.banhquy+kem+bo+phomai+this.duongnau+this.duongtrang
               +riu+cua;
    }

    /// <summary>
    /// Dispatches a house-good name to its add method. Unknown names do nothing and report nothing,
    /// unlike addLuongThuc, which returns false.
    /// </summary>
    private void addHangHoa(string itemName, int amout)
    {
        switch (itemName)
        {
            case "taga":
                this.addTAGa(amout);
                break;
            case "tabo":
                this.addTABo(amout);
                break;
            case "taheo":
                this.addTAHeo(amout);
                break;
            case "tacuu":
                this.addTACuu(amout);
                break;
            case "trungga":
                this.addTrungGa(amout);
                break;
            case "suabo":
                this.addSuaBo(amout);
                break;
            case "thitheo":
                this.addThitHeo(amout);
                break;
            case "longcuu":
                this.addLongCuu(amout);
                break;
            case "thitga":
                this.addThitGa(amout);
                break;
            case "thitbo":
                this.addThitBo(amout);
                break;
            case "ganuong":
                this.addGaNuong(amout);
                break;
            case "bonuong":
                this.addBoNuong(amout);
                break;
            case "heonuong":
                this.addHeoNuong(amout);
                break;
            case "banhmy":
                this.addBanhMy(amout);
                break;
            case "banhkhoai":
                this.addBanhKhoai(amout);
                break;
            case "banhquy":
                this.addBanhQuy(amout);
                break;
            case "banhkem":
                this.addKem(amout);
                break;
            case "banhbo":
                this.addBo(amout);
                break;
            case "banhphomai":
                this.addPhoMai(amout);
                break;
            case "duongnau":
                this.addDuongNau(amout);
                break;
            case "duongtrang":
                this.addDuongTrang(amout);
                break;
            case "riu":
                this.addRiu(amout);
                break;
            case "cua":
                this.addCua(amout);
                break;

        }
    }

    /// <summary>
    /// Returns -1 for names outside this group, which lets getItem try the next group. A real count
    /// of 0 is returned as 0.
    /// </summary>
    private int getHangHoa(string itemName)
    {
        switch (itemName)
        {
            case "taga":
                return this.taga;
            case "tabo":
                return this.tabo;
            case "taheo":
                return this.taheo;
            case "tacuu":
                return tacuu;
            case "trungga":
                return trungga;
            case "suabo":
                return suabo;
            case "thitga":
                return this.thitga;
            case "thitbo":
                return this.thitbo;
            case "thitheo":
                return this.thitheo;
            case "longcuu":
                return this.longcuu;
            case "ganuong":
                return this.ganuong;
            case "bonuong":
                return this.bonuong;
            case "heonuong":
                return this.heonuong;
            case "banhmy":
                return this.banhmy;
            case "banhkhoai":
                return this.banhkhoai;
            case "banhquy":
                return this.banhquy;
            case "banhkem":
                return kem;
            case "banhbo":
                return bo;
            case "banhphomai":
                return phomai;
            case "duongnau":
                return duongnau;
            case "duongtrang":
                return duongtrang;
            case "riu":
                return riu;
            case "cua":
                return cua;
        }
        return -1;
    }

    /// <summary>
    /// Plain per-item getters for the house goods. They read the fields that Load and the add
    /// methods keep in sync with PlayerPrefs.
    /// </summary>
    public int getTAGa()
    {
        return this.taga;
    }

    public int getTABo()
    {
        return this.tabo;
    }

    public int getTAHeo()
    {
        return this.taheo;
    }

    public int getTACuu()
    {
        return this.tacuu;
    }

    public int getTrungGa()
    {
        return this.trungga;
    }

    public int getSuaBo()
    {
        return this.suabo;
    }

    public int getThitLon()
    {
        return this.thitheo;
    }

    public int getLongCuu()
    {
        return this.longcuu;
    }

    public int getThitGa()
    {
        return this.thitga;
    }

    public int getThitBo()
    {
        return this.thitbo;
    }

    public int getGaNuong()
    {
        return this.ganuong;
    }

    public int getBoNuong()
    {
        return this.bonuong;
    }

    public int getHeoNuong()
    {
        return this.heonuong;
    }

    public int getBanhMy()
    {
        return this.banhmy;
    }

    public int getBanhKhoai()
    {
        return this.banhkhoai;
    }

    public int getBanhQuy()
    {
        return this.banhquy;
    }

    public int getKem()
    {
        return this.kem;
    }

    public int getBo()
    {
        return this.bo;
    }

    public int getPhoMai()
    {
        return this.phomai;
    }

    public int getDuongNau()
    {
        return this.duongnau;
    }

    public int getDuongTrang()
    {
        return this.duongtrang;
    }

    /// <summary>
    /// Each house-good add method follows the same pattern: test capacity, update the field, save.
    /// A refused request is dropped silently, with no popup and no return value.
    /// </summary>
    public void addTAGa(int amout)
    {
        // Only the upper bound is tested here. A negative amout always passes, because it lowers
        // the total; the check against a count going below 0 exists only in checkKhoHangHoa. With
        // total 50 and capacity 50, amout 1 is dropped and amout -1 is applied.
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            this.taga += amout;
            // Writes through to PlayerPrefs on every accepted change, so the saved count always
            // matches the field.
            PlayerPrefs.SetInt("taga", this.taga);
        }
             
    }

    public void addTABo(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            this.tabo += amout;
            PlayerPrefs.SetInt("tabo", this.tabo);
        }
    }

    public void addTAHeo(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            this.taheo += amout;
            PlayerPrefs.SetInt("taheo", this.taheo);
        }
    }

    public void addTACuu(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            tacuu += amout;
            PlayerPrefs.SetInt("tacuu", tacuu);
        }
    }

    public void addTrungGa(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            trungga += amout;
            PlayerPrefs.SetInt("trungga", trungga);
        }
    }

    public void addSuaBo(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            suabo += amout;
            PlayerPrefs.SetInt("suabo", suabo);
        }
    }

    public void addThitHeo(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            thitheo += amout;
            PlayerPrefs.SetInt("thitheo", thitheo);
        }
    }

    public void addLongCuu(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            longcuu += amout;
            PlayerPrefs.SetInt("longcuu", longcuu);
        }
    }

    public void addThitGa(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            thitga += amout;
            PlayerPrefs.SetInt("thitga", thitga);
        }
    }

    public void addThitBo(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            thitbo += amout;
            PlayerPrefs.SetInt("thitbo", thitbo);
        }
    }

    public void addGaNuong(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            ganuong += amout;
            PlayerPrefs.SetInt("ganuong", ganuong);
        }
    }

    public void addBoNuong(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            bonuong += amout;
            PlayerPrefs.SetInt("bonuong", bonuong);
        }
    }

    public void addHeoNuong(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            heonuong += amout;
            PlayerPrefs.SetInt("heonuong", heonuong);
        }
    }

    public void addBanhQuy(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            banhquy += amout;
            PlayerPrefs.SetInt("banhquy", banhquy);
        }
    }

    public void addBanhKhoai(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            banhkhoai += amout;
            PlayerPrefs.SetInt("banhkhoai", banhkhoai);
        }
    }

    public void addBanhMy(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            banhmy += amout;
            PlayerPrefs.SetInt("banhmy", banhmy);
        }
    }

    /// <summary>
    /// The saved key is "banhkem", matching what Load reads back into kem.
    /// </summary>
    public void addKem(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            kem += amout;
            PlayerPrefs.SetInt("banhkem", kem);
        }
    }

    public void addBo(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            bo += amout;
            PlayerPrefs.SetInt("banhbo", bo);
        }
    }

    public void addPhoMai(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            phomai += amout;
            PlayerPrefs.SetInt("banhphomai", phomai);
        }
    }

    public void addDuongNau(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            duongnau += amout;
            PlayerPrefs.SetInt("duongnau", duongnau);
        }
    }

    public void addDuongTrang(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            duongtrang += amout;
            PlayerPrefs.SetInt("duongtrang", duongtrang);
        }
    }

    public void addRiu(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            riu += amout;
            PlayerPrefs.SetInt("riu", riu);
        }
    }

    public void addCua(int amout)
    {
        if (this.getCurrentTotalItemNhaChua() + amout <= this.sucChuaNhaChua)
        {
            cua += amout;
            PlayerPrefs.SetInt("cua", cua);
        }
    }

    //--------------------HOURSE METHODS----------------

    //--------------------GRAIN METHODS-----------------

    private int sucChuaLuongThuc
    {
        get
        {
            // Same 25-per-level rule as the house store. lvlKhoLuongThuc 2 gives 75.
            return 25 + (this.lvlKhoLuongThuc * 25);
        }
    }

    public int SucChuaLuongThuc
    {
        get
        {
            return this.sucChuaLuongThuc;
        }
    }

    /// <summary>
    /// Raises grain capacity by 25 and saves the level. Like lvlUpNhaChua, it has no maximum.
    /// </summary>
    public void lvlUpKhoLuongThuc()
    {
        this.lvlKhoLuongThuc += 1;
        PlayerPrefs.SetInt("lvlKhoLuongThuc", this.lvlKhoLuongThuc);
    }
//--------------------ADDMETHOD & GETMETHOD-----------------
    public int getCurrentTotalItemKhoLuongThuc()
    {
        // Sum of the eight grain counts. It is compared against sucChuaLuongThuc in
        // checkKhoLuongThuc.
        return this.lua + this.ngo + this.khoai + this.mia + this.dau + this.carot + this.bingo + this.duahau;
    }

    /// <summary>
    /// Maps a grain name to its add method. It returns true for any of the eight grain names,
    /// whether or not the add fit, and false otherwise; addItem relies on that result for routing.
    /// </summary>
    private bool addLuongThuc(string itemName, int amout)
    {
        switch (itemName)
        {
            case "lua":
                this.addLua(amout);
                break;
            case "ngo":
                this.addNgo(amout);
                break;
            case "khoai":
                this.addKhoai(amout);
                break;
            case "mia":
                this.addMia(amout);
                break;
            case "dau":
                this.addDo(amout);
                break;
            case "carot":
                this.addCarot(amout);
                break;
            case "bingo":
                this.addBiNgo(amout);
                break;
            case "duahau":
                this.addDuaHau(amout);
                break;
            // A non-grain name tells addItem to try the house goods instead.
            default:
                return false;
        }
        return true;
    }

    /// <summary>
    /// Returns -1 for non-grain names, so getItem falls through to getUnsavableItem.
    /// </summary>
    private int getLuongThuc(string itemName)
    {
        switch (itemName)
        {
            case "lua":
                return this.lua;
            case "ngo":
                return this.ngo;
            case "khoai":
                return this.khoai;
            case "mia":
                return this.mia;
            case "dau":
                return this.dau;
            case "carot":
                return this.carot;
            case "bingo":
                return this.bingo;
            case "duahau":
                return this.duahau;
        }
        return -1;
    }

    /// <summary>
    /// Each grain add method defers to checkKhoLuongThuc, which enforces both the capacity bound
    /// and the bound against going below 0. An oversized add can therefore open the upgrade popup
    /// as a side effect.
    /// </summary>
    public void addLua(int amout)
    {
        if (this.checkKhoLuongThuc("lua", amout))
        {
            // The field changes only after the check passes, so the stored total never goes above
            // the silo capacity through these methods.
            this.lua += amout;
            PlayerPrefs.SetInt("lua", this.lua);
        }      
    }

    public void addNgo(int amout)
    {
        if (this.checkKhoLuongThuc("ngo", amout))
        {
            this.ngo += amout;
            PlayerPrefs.SetInt("ngo", this.ngo);
        }
    }

    public void addKhoai(int amout)
    {
        if (this.checkKhoLuongThuc("khoai", amout))
        {
            this.khoai += amout;
            PlayerPrefs.SetInt("khoai", this.khoai);
        }
    }

    public void addMia(int amout)
    {
        if (this.checkKhoLuongThuc("mia", amout))
        {
            this.mia += amout;
            PlayerPrefs.SetInt("mia", this.mia);
        }
    }

    public void addDo(int amout)
    {
        if (this.checkKhoLuongThuc("dau", amout))
        {
            this.dau += amout;
            PlayerPrefs.SetInt("dau", this.dau);
        }
    }

    public void addCarot(int amout)
    {
        if (this.checkKhoLuongThuc("carot", amout))
        {
            this.carot += amout;
            PlayerPrefs.SetInt("carot", this.carot);
        }
    }

    public void addBiNgo(int amout)
    {
        if (this.checkKhoLuongThuc("bingo", amout))
        {
            this.bingo += amout;
            PlayerPrefs.SetInt("bingo", this.bingo);
        }
    }

    public void addDuaHau(int amout)
    {
        if (this.checkKhoLuongThuc("duahau", amout))
        {
            this.duahau += amout;
            PlayerPrefs.SetInt("duahau", this.duahau);
        }
    }

    /// <summary>
    /// Plain per-grain getters. They read the fields that Load and the grain add methods keep in
    /// step with PlayerPrefs.
    /// </summary>
    public int getLua()
    {
        return this.lua;
    }

    public int getNgo()
    {
        return this.ngo;
    }

    public int getKhoai()
    {
        return this.khoai;
    }

    public int getMia()
    {
        return this.mia;
    }

    public int getDau()
    {
        return this.dau;
    }

    public int getCarot()
    {
        return this.carot;
    }

    public int getBiNgo()
    {
        return this.bingo;
    }

    public int getDuaHau()
    {
        return this.duahau;
    }

    //--------------------ADDMETHOD & GETMETHOD-----------------
    //--------------------GRAIN METHODS-----------------

    //--------------------UNSAVABLE ITEMS METHODS-------------------
    public void addUnsavableItem(string itemName)
    {
        // Adds exactly one of the named unit and saves it. No cap is tested here, so callers are
        // expected to compare getUnsavableItem with getMaxItem first. Unknown names, including the
        // caycanh entries, do nothing.
        switch (itemName)
        {
            case "gatrung":
                // The count and its PlayerPrefs key are updated together. A later Load restores
                // this value.
                gatrung += 1;
                PlayerPrefs.SetInt("gatrung", gatrung);
                break;
            case "gathit":
                gathit += 1;
                PlayerPrefs.SetInt("gathit", gathit);
                break;
            case "bosua":
                bosua += 1;
                PlayerPrefs.SetInt("bosua", bosua);
                break;
            case "bothit":
                bothit += 1;
                PlayerPrefs.SetInt("bothit", bothit);
                break;
            case "heo":
                heo += 1;
                PlayerPrefs.SetInt("heo", heo);
                break;
            case "cuu":
                cuu += 1;
                PlayerPrefs.SetInt("cuu", cuu);
                break;
            case "dattrongcay":
                dattrongcay += 1;
                PlayerPrefs.SetInt("dattrongcay", dattrongcay);
                break;
            case "ttgatrung":
                ttgatrung += 1;
                PlayerPrefs.SetInt("ttgatrung", ttgatrung);
                break;
            case "ttgathit":
                ttgathit += 1;
                PlayerPrefs.SetInt("ttgathit", ttgathit);
                break;
            case "ttbosua":
                ttbosua += 1;
                PlayerPrefs.SetInt("ttbosua", ttbosua);
                break;
            case "ttbothit":
                ttbothit += 1;
                PlayerPrefs.SetInt("ttbothit", ttbothit);
                break;
            case "ttheo":
                ttheo += 1;
                PlayerPrefs.SetInt("ttheo", ttheo);
                break;
            case "ttcuu":
                ttcuu += 1;
                PlayerPrefs.SetInt("ttcuu", ttcuu);
                break;
            case "maytronta":
                maytronta += 1;
                PlayerPrefs.SetInt("maytronta", maytronta);
                break;
            case "lonuongbanh":
                lonuongbanh += 1;
                PlayerPrefs.SetInt("lonuongbanh", lonuongbanh);
                break;
            case "maybosua":
                maybosua += 1;
                PlayerPrefs.SetInt("maybosua", maybosua);
                break;
            case "mayepmia":
                mayepmia += 1;
                PlayerPrefs.SetInt("mayepmia", mayepmia);
                break;
            case "lonuongthit":
                lonuongthit += 1;
                PlayerPrefs.SetInt("lonuongthit", lonuongthit);
                break;

        }
    }

    /// <summary>
    /// Cap for each unit, or -1 for an unknown name. Raw caps grow with the matching tt count,
    /// while pen, plot and machine caps come from the max fields that setupLevel raises.
    /// </summary>
    public int getMaxItem(string itemName)
    {
        switch(itemName)
        {
            case "gatrung":
                // gatrung is allowed 6 per ttgatrung and the other raw entries 5 per their tt
                // count. Two ttgatrung give a cap of 12, and zero gives 0.
                return 6 * ttgatrung;
            case "gathit":
                return 5 * ttgathit;
            case "bosua":
                return 5 * ttbosua;
            case "bothit":
                return 5 * ttbothit;
            case "heo":
                return 5 * ttheo;
            case "cuu":
                return 5 * ttcuu;
            // The plot cap starts at 12 and grows by 3 at each level that setupLevel handles.
            case "dattrongcay":
                return maxdattrongcay;
            case "ttgatrung":
                return maxttgatrung;
            case "ttgathit":
                return maxttgathit;
            case "ttbosua":
                return maxttbosua;
            case "ttbothit":
                return maxttbothit;
            case "ttheo":
                return maxttheo;
            case "ttcuu":
                return maxttcuu;
            case "maytronta":
                return maxmaytronta;
            case "lonuongbanh":
                return maxlonuongbanh;
            case "maybosua":
                return maxmaybosua;
            case "mayepmia":
                return maxmayepmia;
            case "lonuongthit":
                return maxlonuongthit;
            // caycanh1 to caycanh5 get a fixed cap of 1000, and getUnsavableItem always reports 0
            // for them, so a cap comparison against them always has room.
            case "caycanh1":
                return 1000;
            case "caycanh2":
                return 1000;
            case "caycanh3":
                return 1000;
            case "caycanh4":
                return 1000;
            case "caycanh5":
                return 1000;
        }
        // -1 tells a caller that the name has no cap here.
        return -1;
    }    

    /// <summary>
    /// Current count for the raw, pen and machine group. It is the last lookup tried by getItem,
    /// and -1 marks a name no group knows.
    /// </summary>
    public int getUnsavableItem(string itemName)
    {
        switch (itemName)
        {
            case "gatrung":
                return gatrung;
            case "gathit":
                return gathit;
            case "bosua":
                return bosua;
            case "bothit":
                return bothit;
            case "heo":
                return heo;
            case "cuu":
                return cuu;
            case "dattrongcay":
                return dattrongcay;
            case "ttgatrung":
                return ttgatrung;
            case "ttgathit":
                return ttgathit;
            case "ttbosua":
                return ttbosua;
            case "ttbothit":
                return ttbothit;
            case "ttheo":
                return ttheo;
            case "ttcuu":
                return ttcuu;
            case "maytronta":
                return maytronta;
            case "lonuongbanh":
                return lonuongbanh;
            case "maybosua":
                return maybosua;
            case "mayepmia":
                return mayepmia;
            case "lonuongthit":
                return lonuongthit;
            case "caycanh1":
                return 0;
            case "caycanh2":
                return 0;
            case "caycanh3":
                return 0;
            case "caycanh4":
                return 0;
            case "caycanh5":
                return 0;
        }
        // Unknown to every group; getItem passes this -1 on to its caller.
        return -1;      
    }
    //--------------------UNSAVABLE ITEMS METHODS-------------------

    //----------Setup------------
    public void setupLevel(int id)
    {
        // Every call passes 50 to addGold and 5 to addDiamond before the switch, including ids the
        // switch ignores, so calling it twice for one level grants both twice.
        Currency.Instance.addGold(50);
        Currency.Instance.addDiamond(5);
        // Only ids 6, 10, 15, 20 and 25 raise caps. Each raise adds to the current value, so a
        // repeated id stacks again.
        switch (id)
        {
            case 6:
                // Worked example: after ids 6 and 10, maxdattrongcay is 12 + 3 + 3 = 18 and
                // maxttgatrung is 1 + 3 + 3 = 7. These raises are lost on the next load because
                // the caps are not saved.
                maxdattrongcay += 3;
                maxttgatrung += 3;
                maxttgathit += 3;
                maxttbosua += 5;
                break;
            case 10:
                maxdattrongcay += 3;
                maxttgatrung += 3;
                maxttbothit += 5;
                maxttheo += 5;
                break;
            case 15:
                maxdattrongcay += 3;
                maxttgatrung += 3;
                maxttgathit += 3;
                maxttbosua += 5;
                maxttbothit += 5;
                maxttheo += 5;
                maxttcuu += 5;
                break;
            case 20:
                maxdattrongcay += 3;
                maxttgatrung += 3;
                maxttgathit += 6;
                maxttbosua += 5;
                maxttbothit += 5;
                maxttheo += 5;
                break;
            case 25:
                maxdattrongcay += 3;
                maxttgatrung += 3;
                maxttgathit += 6;
                maxttbosua += 5;
                maxttbothit += 5;
                maxttheo += 5;
                maxttcuu += 5;
                break;
            // Other ids change no caps, but the currency calls above have already run.
            default:
                break;
        }
    }
}
