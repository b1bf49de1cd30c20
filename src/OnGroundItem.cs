/*
 * Handles an item that is placed on ground tiles, bought, built over time and saved. A press
 * starts a half-second hold. Moving more than 0.05 world units in that time cancels the drag for
 * this press, and holding longer starts it. While dragging, the item snaps to the "MatDat" tile
 * under the pointer. On release the item is rejected if any collected tile is used or not hired.
 * yes accepts the spot (charging gold when not yet bought), and no restores the last accepted
 * spot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class OnGroundItem : MonoBehaviour,ISU {

	/// <summary>
	/// batDauXayDung sets saveName to itemName, '@' and a millisecond timestamp, and uses it as the
	/// GameObject name.
	/// </summary>
	public string itemName, englishName, saveName;
	public int cost;
	public bool unmovable;
	public float chieuCao;
	public GameObject checker, selection;
	public Transform vatNuoiParent;
	public GameObject part2;
	private PolygonCollider2D col;
	private SpriteRenderer sprr;
	private ISave IS;
	public GameObject xayDungObj;
	private GameObject effect;
	private Spine.Unity.SkeletonAnimation skeletionObj;
	public int thoiGianXayDung;
	/// <summary>
	/// Start time in whole seconds (Ticks / TicksPerSecond); 0 means the build has not started,
	/// which batDauXayDung checks.
	/// </summary>
	private long thoiDiemXayDung;
	private bool xayDungXong;
	private Vector3 startMousePos;
	private Vector3 previousPos;
	public bool daMua;
	private bool canLay,letsCheckForDrag,firstFrameSetup,dragNow;
	private int rotate = 1;

	private string previousHitODatName;
	private ODat hitODat, currentHitODat;
	private int order;
	/// <summary>
	/// Tiles gathered for the current drag position, added from outside through
	/// addToCacODatAnhHuong and cleared whenever the item snaps to a new tile.
	/// </summary>
	private List<ODat> currentCacODatAnhHuong = new List<ODat>();
	/// <summary>
	/// Tiles of the last accepted placement; no copies them back into the current set.
	/// </summary>
	private List<ODat> myCacODatAnhHuong = new List<ODat>();
	private MeshRenderer mesh;
	/// <summary>
	/// Time.time deadline of the hold: moving the pointer before it cancels the drag, and holding
	/// past it starts one.
	/// </summary>
	private float ntSP;
	/// <summary>
	/// Set once the drag is decided or cancelled, so checkDrag does nothing more until pauseDrag
	/// clears it.
	/// </summary>
	private bool kiemTraDK;
	private Vector3 offset;

	public int Rotate{get{return rotate;}}

	public int thoiGianXayDungConLai{
		get{
			// Remaining = start + duration - now, in seconds: with start 1000, duration 60 and now
			// 1030 this gives 30; with now 1070 it gives -10, which is clamped to 0 and sets
			// xayDungXong.
			long lastTime = thoiDiemXayDung + thoiGianXayDung - System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond;
			if (lastTime <= 0) {
				lastTime = 0;
				xayDungXong = true; 
			} else {
				xayDungXong = false;
			}
			return (int)lastTime;
		}

	}

	public long ThoiDiemXayDung{get{return thoiDiemXayDung;}}

	public void batDauXayDung(){
		if (thoiDiemXayDung == 0) {
			thoiDiemXayDung = System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond;
			// With itemName "A" this gives "A@" followed by the current milliseconds. Only the
			// first call sets it, because the start time is no longer 0 after that.
			saveName = itemName + "@" + System.DateTime.Now.Ticks/System.TimeSpan.TicksPerMillisecond;
			name = saveName;
		}

	}

	void Awake(){
		// The renderer is chosen in order: own SpriteRenderer, else a child MeshRenderer, else a
		// child Spine skeleton. enableXayDungAnim follows the same order.
		effect = Resources.Load ("xaydungeffect", typeof(GameObject)) as GameObject;
		sprr = GetComponent<SpriteRenderer> ();
		col = GetComponent<PolygonCollider2D> ();

		if (sprr == null) {
			mesh = GetComponentInChildren<MeshRenderer> ();
		}
		if (sprr == null && mesh == null) {
			skeletionObj = GetComponentInChildren<Spine.Unity.SkeletonAnimation> ();
		}
		if (daMua) {
			reopen ();
		}
	}

	/// <summary>
	/// Restores a saved start time and shows the build state by comparing it with the clock. reopen
	/// then snaps the item to the tile below it.
	/// </summary>
	public void loadData(long tdxd){
		daMua = true;
		thoiDiemXayDung = tdxd;
		if (getXayDungXong ()) {
			enableXayDungAnim (false);
		} else {
			enableXayDungAnim (true);
		}
		reopen ();
	}

	/// <summary>
	/// true spawns the effect 0.5 units above xayDungObj, shows that object and hides the item's
	/// own renderer; false reverses this without an effect.
	/// </summary>
	public void enableXayDungAnim(bool e){
		if (e) {
			Instantiate (effect, new Vector3(xayDungObj.transform.position.x,xayDungObj.transform.position.y + 0.5f,xayDungObj.transform.position.z), Quaternion.identity);
		}
		if (xayDungObj != null) {
			xayDungObj.SetActive (e); 
		}
		if (sprr != null) {
			sprr.enabled = !e;
		} else if (mesh != null) {
			mesh.enabled = !e;
		} else {
			skeletionObj.gameObject.SetActive (!e);
		}
	}

	public void setISave(ISave IS){
		this.IS = IS;
	}

	public bool getXayDungXong(){
		// Read only so that the property refreshes xayDungXong.
		int time = thoiGianXayDungConLai;
		return xayDungXong;
	}

	public bool speedUp(){
		// The diamond price comes from the remaining seconds. On success the start time moves back
		// by the full duration, so the remaining time reads 0. Otherwise nothing changes and false
		// is returned.
		int cost = Currency.Instance.getDiamondCost (thoiGianXayDungConLai);
		if (cost <= Currency.Instance.Diamond && !xayDungXong) {
			thoiDiemXayDung = System.DateTime.Now.Ticks/System.TimeSpan.TicksPerSecond - thoiGianXayDung;
			xayDungXong = true;
			Currency.Instance.addDiamond(-cost);
			enableXayDungAnim (false);
			IS.save ();
			return true;
		}
		return false;
	}

	public void reopen(){
		// Disables its own collider so the 0.1-unit downward raycast hits the tile underneath
		// rather than the item.
		GetComponent<PolygonCollider2D> ().enabled = false;
		RaycastHit2D hit = Physics2D.Raycast (this.transform.position, Vector2.down, 0.1f);
		if (hit.collider != null && hit.collider.gameObject.layer == LayerMask.NameToLayer("MatDat")) {
			currentCacODatAnhHuong.Clear ();
			currentHitODat = hit.transform.GetComponent<ODat> ();
			this.transform.position = hit.transform.position + new Vector3 (0, 0, -1);
			if (this.GetComponent<SpriteRenderer> () != null) {
				// Sort orders come from the tile id: with id 7 the item gets -7, xayDungObj and
				// part2 get -5, selection gets -8, and each animal gets startOrder - 6.
				GetComponent<SpriteRenderer> ().sortingOrder = -currentHitODat.getId ();
			} else {
				this.GetComponentInChildren<MeshRenderer> ().sortingOrder = -currentHitODat.getId ();
			}
			if (xayDungObj != null) {
				xayDungObj.GetComponent<MeshRenderer> ().sortingOrder = -currentHitODat.getId () + 2;
			}
			if (selection != null) {
				selection.GetComponent<SpriteRenderer> ().sortingOrder = -currentHitODat.getId () - 1;
			}
			previousHitODatName = hit.collider.name;
			if (part2 != null) {
				part2.GetComponent<SpriteRenderer> ().sortingOrder = -currentHitODat.getId () + 2;
			}
			if (vatNuoiParent != null) {
				foreach (Transform child in vatNuoiParent) {
					child.GetComponent<MeshRenderer> ().sortingOrder = child.GetComponent<AnimalIdleAnimation> ().startOrder - currentHitODat.getId () + 1;
				}
			}
		}
		checker.SetActive (true);
		canLay = true;
		// Waits before deciding, so trigger contacts can fill the tile set while canLay is assumed
		// true.
		StartCoroutine (waitForColliders ());
	}

	/// <summary>
	/// Runs the press, drag start, first-frame setup and snap steps in one go, so a newly created
	/// item starts attached to the pointer before the delayed yes/no check.
	/// </summary>
	public void initBuy(){
		OnMouseDown ();
		decideDrag ();
		setupFirstFrame ();
		drag ();
		addToCacODatAnhHuong (currentHitODat);
		StartCoroutine (waitForColliders ());
	}

	IEnumerator waitForColliders(){
		// A 0.55-second delay lets the collider contacts gather before the drop is judged.
		yield return new WaitForSeconds (0.55f);
		pauseDrag ();
		GameManagment.Instance.setDragGroundItem (null);
		if (!canLay) {
			no();
		} else {
			yes();
		}
	}

	public bool getDrag(){
		return dragNow;
	}

	void OnMouseDown(){
		// Ignored while the first touch is over UI or the camera has a Target; otherwise records
		// the press point and the 0.5-second hold deadline.
		if(!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId) && CameraController.Instance.Target == null){
			SoundController.Instance.playsound (0);
			ntSP = Time.time + 0.5f;
			startMousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			letsCheckForDrag = true;
		}
	}

	private void decideDrag(){
		if (currentCacODatAnhHuong != null) {
			// Frees the tiles of the current set, so the getUsed check on release does not reject
			// dropping back onto them.
			foreach (ODat a in currentCacODatAnhHuong) {
				a.setUse (false);
			}
		}
		checker.SetActive(true);
		col.enabled = false;
		CameraController.Instance.setHaveADragItem(true);
		GameManagment.Instance.enableItemsCollider (transform, false);
		GameManagment.Instance.setDragGroundItem (this);
		kiemTraDK = true;
		dragNow = true;
	}

	private void checkDrag(){
		// Acts only while no other item is being dragged. Moving too far before the deadline is
		// treated as a pan and locks further checks; reaching the deadline starts the drag.
		if (!CameraController.Instance.getHaveADragItem()) {
			if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId) && !kiemTraDK) {
				if (Time.time < ntSP) {
					float dis = Vector3.Distance (startMousePos, Camera.main.ScreenToWorldPoint (Input.mousePosition));
					if (dis > 0.05f) {
						kiemTraDK = true;
						return;
					}
				}else{
					decideDrag ();
				}
			}
		}

	}

	private void setupFirstFrame(){
		if (!firstFrameSetup) {
			// Keeps the grab offset between the pointer and the item so it doesn't jump under the
			// finger. canLay starts true again for each drag.
			offset = Camera.main.ScreenToWorldPoint (Input.mousePosition) - this.transform.position;
			CameraController.Instance.setMove (false);
			col.enabled = false;
			canLay = true;
			firstFrameSetup = true;
		}
	}

	private void drag(){
		if (firstFrameSetup) {
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition) - offset, Vector2.down, 0f);
			// Re-snaps only when the tile name changes, so staying over one tile does not clear
			// the gathered set every frame.
			if (hit.collider != null && hit.collider.gameObject.layer == LayerMask.NameToLayer ("MatDat") && previousHitODatName != hit.collider.name) {
				currentCacODatAnhHuong.Clear ();
				currentHitODat = hit.transform.GetComponent<ODat> ();
				CameraController.Instance.setMove (false);
				this.transform.position = hit.transform.position + new Vector3 (0, 0, -0.01f);
				if (sprr != null) {
					sprr.sortingOrder = -currentHitODat.getId ();
				} else {
					mesh.sortingOrder = -currentHitODat.getId ();
				}
				previousHitODatName = hit.collider.name;
			}
		}
	}
		
	void OnMouseDrag(){
		if (!unmovable && CameraController.Instance.Target == null && letsCheckForDrag) {
			checkDrag ();
			// checkDrag may set dragNow in this same call, so the first snap can happen on the
			// frame the hold deadline passes.
			if (dragNow) {
				setupFirstFrame ();
				drag ();
			}
		}
	}

	void OnMouseUp(){
		pauseDrag ();
		letsCheckForDrag = false;
	}

	private void pauseDrag(){
		kiemTraDK = false;
		col.enabled = true;
		firstFrameSetup = false;
		if (dragNow) {
			CameraController.Instance.setMove (false);
			// Centres the camera on the item, shifted left by chieuCao * 0.472, with z scaled by
			// the camera's scaleFactor.
			CameraController.Instance.forcusTo (transform.position + new Vector3(-chieuCao*0.472f,0,-Camera.main.transform.position.z/CameraController.Instance.scaleFactor));
		}
		// With no gathered tiles, canLay and the placement are left unchanged; otherwise one used
		// or unhired tile is enough to reject.
		if (currentCacODatAnhHuong.Count > 0) {
			foreach (ODat a in currentCacODatAnhHuong) {
				if (a.getUsed () || !a.getHired ()) {
					canLay = false;
				} 
			}

			if (sprr != null) {
				sprr.sortingOrder = -currentHitODat.getId ();
			} else {
				mesh.sortingOrder = -currentHitODat.getId ();
			}
			if (xayDungObj != null) {
				xayDungObj.GetComponent<MeshRenderer> ().sortingOrder = 		-currentHitODat.getId () + 2;
			}
			if (selection != null) {
				selection.GetComponent<SpriteRenderer> ().sortingOrder = -currentHitODat.getId () - 1;
			}

			this.transform.position = currentHitODat.transform.position + new Vector3 (0, 0, -1);
			if (part2 != null) {
				part2.GetComponent<SpriteRenderer> ().sortingOrder = -currentHitODat.getId () + 2;
			}
			if (vatNuoiParent != null) {
				foreach (Transform child in vatNuoiParent) {
					child.GetComponent<MeshRenderer> ().sortingOrder = child.GetComponent<AnimalIdleAnimation> ().startOrder - currentHitODat.getId () + 1;
				}
			}
		}
	}

	private void checkPos(){
		// Only ever clears canLay, so a rejection from pauseDrag stays in force.
		foreach (ODat a in currentCacODatAnhHuong) {
			if (a.getUsed () || !a.getHired ()) {
				canLay = false;
			}
		}
	}
	private void stopDrag(bool yes){
		checker.SetActive (false);
		dragNow = false;
		CameraController.Instance.setHaveADragItem (false);
		// An item not yet bought is destroyed on any drop, accepted or not. Otherwise its tiles
		// are marked used again.
		if (!daMua) {
			Destroy (this.gameObject);
		} else {
			if (hitODat != null) {
				hitODat.setUse (true);
			}
			if (yes) {
				// An accepted drop nudges z and records it as the fallback position; a rejected
				// drop returns to the last recorded position.
				this.transform.position += new Vector3(0,0,-0.01f);
				this.previousPos = this.transform.position;
			} else {
				this.transform.position = previousPos;
			}
			foreach (ODat a in myCacODatAnhHuong) {
				a.setUse (true);
			}
			if (this.transform.childCount > 2) {
				Transform tied = transform.GetChild (2);
				if (tied != null) {
					foreach (Transform child in tied) {
					}
				}
			}
		}
		GameManagment.Instance.enableItemsCollider (transform, true);
	}

	public void yes(){
		checkPos ();
		if (canLay) {
			// Buying is skipped when the NhaKhoManager count has reached its maximum for itemName.
			// The item then stays unbought, so stopDrag destroys it.
			if (!daMua && NhaKhoManager.Instance.getUnsavableItem(itemName) < NhaKhoManager.Instance.getMaxItem(itemName)) {
				if (Currency.Instance.Gold >= cost) {
					SoundController.Instance.playsound (1);
					Currency.Instance.addGold (-cost);
					batDauXayDung ();
					NhaKhoManager.Instance.addUnsavableItem (itemName);
					daMua = true;
					IS.create ();
					if (TutorialController.Instance.character != null) {
						TutorialController.Instance.step8 ();
					}
				} else {
					Destroy (this.gameObject);
				}
			}
			hitODat = currentHitODat;
			if (myCacODatAnhHuong != null) {
				foreach (ODat a in myCacODatAnhHuong) {
					a.setUse (false);
				}
			}
			// A copy, so the next drag clearing the current set leaves the accepted tiles intact.
			myCacODatAnhHuong = new List<ODat> (currentCacODatAnhHuong);
			if (sprr != null) {
				order = sprr.sortingOrder;
			} else {
				order = mesh.sortingOrder;
			}
			stopDrag (true);
			if (IS != null) {
				IS.save ();
			}
		} else {
			no ();
		}
		CameraController.Instance.setMove (true);
	}

	/// <summary>
	/// Rejects the drop, restoring the last accepted tiles and draw order. part2 is drawn 2 above
	/// the item.
	/// </summary>
	public void no(){
		stopDrag (false);
		// Copies the accepted tiles back so the next release checks the restored position.
		currentCacODatAnhHuong = new List<ODat> (myCacODatAnhHuong);
		if (sprr != null) {
			sprr.sortingOrder = order;
		} else {
			mesh.sortingOrder = order;
		}
		if (part2 != null) {
			part2.GetComponent<SpriteRenderer> ().sortingOrder = order + 2;
		}
	}

	void rotating(){
		// rotate alternates between 1 and -1, matching the sign flip of the x scale, and the
		// change is saved through IS.
		rotate = -rotate;
		this.transform.localScale = new Vector3(-transform.localScale.x,transform.localScale.y,1);
		IS.save ();
	}

	public void addToCacODatAnhHuong(ODat od){
		currentCacODatAnhHuong.Add (od);
	}

	public void setDaMua(bool dm){
		daMua = dm;
	}

	public List<ODat> getCacODatAnhHuong(){
		// Returns the accepted list itself, so callers see later changes to it.
		return myCacODatAnhHuong;
	}
}
