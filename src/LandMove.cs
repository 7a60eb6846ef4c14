/*
 * Lets the player long-press a crop or tree land tile, drag it to a new spot on a diamond grid,
 * and drop it with a bounce, particles, sound and vibration. OnMouseDown records the start
 * position and the probe lengths. OnMouseDrag starts the drag once the hold passes 0.5 s, hides
 * the tile, and each frame moves it under the pointer while ShowCropShadow places GameController's
 * cropShadow where it would land. OnMouseUp runs the same probes on the tile itself through
 * CanMove; both paths end in AlineGrid, which snaps to the nearest neighbour and checks the spot
 * with CheckIsOk, or falls back to initPos. The static canMove flag is shared by every tile and
 * also ends the IEP highlight coroutine.
 */
using System.Collections;
using UnityEngine;

public class LandMove : MonoBehaviour
{
	/// <summary>
	/// Cached component lookups; each property below calls GetComponent on first use and again
	/// whenever the cached value compares equal to null.
	/// </summary>
	private PolygonCollider2D _polyCol;

	private SpriteRenderer _sR;

	private CropItem _cropItem;

	private TreeItem _treeItem;

	/// <summary>
	/// Tile position when the press began; every failed placement, of the tile or of the shadow,
	/// returns to it.
	/// </summary>
	private Vector3 initPos;

	private Vector3 initMousePos;

	/// <summary>
	/// Static, so one flag covers every LandMove: set on press, cleared if the pointer moves before
	/// the hold threshold or on release, and polled by IEP to end its loop.
	/// </summary>
	public static bool canMove = false;

	/// <summary>
	/// Seconds held since the press; OnMouseDrag acts only once it passes 0.5, and OnMouseUp treats
	/// anything under 0.5 as a plain click.
	/// </summary>
	private float dragTime = 0f;

	/// <summary>
	/// Captured on press so that a click or a blocked drop can restore the tile's draw order.
	/// </summary>
	public int initSortingOrder = 0;

	/// <summary>
	/// Static; stays false after the hold until the pointer first moves, so the tile does not jump
	/// to the pointer before that.
	/// </summary>
	public static bool isCanWithFinger = false;

	/// <summary>
	/// Probe lengths, all overwritten in OnMouseDown. The size values are the short clearance
	/// probes of ShowCropShadow and CanMove (0.1 diagonal, 0.26 sideways, 0.14 vertical); the
	/// canMove values are AlineGrid's longer neighbour searches (0.4, 0.56, 0.44).
	/// </summary>
	public float sizeXie;

	public float sizeRightLeft;

	public float sizeUpDown;

	public float canMoveXie;

	public float canMoveRightLeft;

	public float canMoveUpDown;

	public PolygonCollider2D polyCol
	{
		get
		{
			if (_polyCol == null)
			{
				_polyCol = GetComponent<PolygonCollider2D>();
			}
			return _polyCol;
		}
	}

	public SpriteRenderer sR
	{
		get
		{
			if (_sR == null)
			{
				_sR = GetComponent<SpriteRenderer>();
			}
			return _sR;
		}
	}

	public CropItem cropItem
	{
		get
		{
			if (_cropItem == null)
			{
				_cropItem = GetComponent<CropItem>();
			}
			return _cropItem;
		}
	}

	public TreeItem treeItem
	{
		get
		{
			if (_treeItem == null)
			{
				_treeItem = GetComponent<TreeItem>();
			}
			return _treeItem;
		}
	}

	private void Start()
	{
		// Maps world y to draw order so that lower tiles draw in front: y = -17 gives 340, y = 0
		// gives 340 - 170 = 170, and y = 17 gives 0. The same formula recurs for the highlight
		// copy and after a drop.
		sR.sortingOrder = 340 - (int)(340f * ((base.transform.position.y + 17f) / 34f));
	}

	private void OnMouseDown()
	{
		// Saved before the UI check, so even a press that starts no drag records the order that
		// OnMouseUp restores.
		initSortingOrder = sR.sortingOrder;
		if (!GameController.ClickOverIsUIOrObj())
		{
			dragTime = 0f;
			canMove = true;
			isCanWithFinger = false;
			if (OperatePanelS.instance.isOnEdit)
			{
				// Edit mode starts the timer at 0.4, so the 0.5 threshold is reached after about
				// 0.1 s of holding instead of half a second.
				dragTime = 0.4f;
			}
			initPos = base.transform.position;
			initMousePos = GameController.PcAndPhoneClickScreen();
			sizeXie = 0.1f;
			sizeUpDown = 0.14f;
			sizeRightLeft = 0.26f;
			canMoveXie = 0.4f;
			canMoveUpDown = 0.44f;
			canMoveRightLeft = 0.56f;
		}
	}

	private void OnMouseDrag()
	{
		// Counts even while canMove is false; OnMouseUp uses it as the second test for a real
		// drag.
		dragTime += Time.deltaTime;
		if (canMove)
		{
			// Before the threshold, any pointer motion cancels the drag for the rest of this
			// press; after it, motion is what lets the tile follow the pointer.
			if (dragTime > 0.5f)
			{
				// The collider is still enabled only on the first frame past the threshold, so
				// this block runs once per drag. It shows the edit panel and turns the collider
				// off, so linecasts starting at the tile's own position do not report the tile. It
				// then lifts the tile to order 500, makes it transparent and hands its sprite to
				// CropLandMoveShowS, which shows it instead.
				if (polyCol.enabled)
				{
					OperatePanelS.instance.EditBG.NowButs = OperatePanelS.instance.EditBG.CTLbuts;
					if (!OperatePanelS.instance.EditBG.gameObject.activeSelf)
					{
						OperatePanelS.instance.EditBG.gameObject.SetActive(true);
						if (Vector3.Distance(RepertoryPanel.instance.upRepertoryBG.transform.position, RepertoryPanel.upRepertoryBGInitPos) < 10f)
						{
							EditBGS.instance.beforeIsOpen = true;
							RepertoryPanel.instance.ShowUpDown(true);
						}
						else
						{
							RepertoryPanel.instance.downBGOpenCloseButton.gameObject.SetActive(false);
						}
					}
					OperatePanelS.instance.EditBG.NowHouseMove = null;
					polyCol.enabled = false;
					sR.sortingOrder = 500;
					sR.color = new Color(1f, 1f, 1f, 0f);
					CameraMoveAndSize.dragOnLand = true;
					CropLandMoveShowS.instance.SR.sprite = sR.sprite;
					StartCoroutine(IEP());
				}
				if (isCanWithFinger)
				{
					base.transform.position = GameController.WithFingerTip();
				}
				else if (Mathf.Abs(Input.GetAxis("Mouse X")) + Mathf.Abs(Input.GetAxis("Mouse Y")) > 0f)
				{
					isCanWithFinger = true;
				}
				// The shadow and the floating copy (0.4 above the tile) update on every drag
				// frame, so the preview tracks the pointer.
				ShowCropShadow(GameController.instance.cropShadow);
				CropLandMoveShowS.instance.transform.position = base.transform.position + Vector3.up * 0.4f;
				OperatePanelS.instance.isOperateUp = true;
			}
			else if (Mathf.Abs(Input.GetAxis("Mouse X")) + Mathf.Abs(Input.GetAxis("Mouse Y")) > 0f)
			{
				canMove = false;
			}
		}
	}

	/// <summary>
	/// Yellow landing hint: a copy of the sprite starts 0.4 above cropShadow and slides down at 0.5
	/// units per second while fading. Its alpha is (height above shadow / 0.4) + 0.5, so it starts
	/// near 1.5 and is 0.5 when level with the shadow. The loop ends only at the canMove check at
	/// the bottom, after any pending 0.5 s wait, and then parks the copy at y = -100.
	/// </summary>
	private IEnumerator IEP()
	{
		print("开始播放");
		// The coroutine runs synchronously up to this yield, so skipping a frame lets
		// ShowCropShadow place the shadow before the copy is positioned over it.
		yield return null;
		float a = 1f;
		float t = 0f;
		DynamicCController.instance.OneOnePlaySR.sprite = sR.sprite;
		DynamicCController.instance.OneOnePlaySR.color = Color.yellow;
		DynamicCController.instance.OneOnePlaySR.transform.position = GameController.instance.cropShadow.transform.position + Vector3.up * 0.4f;
		DynamicCController.instance.OneOnePlaySR.sortingOrder = 340 - (int)(340f * ((GameController.instance.cropShadow.transform.position.y + 17f) / 34f));
		while (true)
		{
			yield return null;
			DynamicCController.instance.OneOnePlaySR.color = new Color(1f, 1f, 0.4f, a);
			DynamicCController.instance.OneOnePlaySR.transform.position += Vector3.down * Time.deltaTime * 0.5f;
			a = (DynamicCController.instance.OneOnePlaySR.transform.position.y - GameController.instance.cropShadow.transform.position.y) / 0.4f + 0.5f;
			// The shadow has moved away, more than 0.1 sideways or 0.5 vertically from the copy;
			// the copy hides for 0.5 s and restarts above the shadow's new spot.
			if (Mathf.Abs(DynamicCController.instance.OneOnePlaySR.transform.position.x - GameController.instance.cropShadow.transform.position.x) > 0.1f || Mathf.Abs(DynamicCController.instance.OneOnePlaySR.transform.position.y - GameController.instance.cropShadow.transform.position.y) > 0.5f)
			{
				DynamicCController.instance.OneOnePlaySR.color = new Color(1f, 1f, 1f, 0f);
				DynamicCController.instance.OneOnePlaySR.sortingOrder = 340 - (int)(340f * ((GameController.instance.cropShadow.transform.position.y + 17f) / 34f));
				yield return new WaitForSeconds(0.5f);
				DynamicCController.instance.OneOnePlaySR.color = Color.yellow;
				DynamicCController.instance.OneOnePlaySR.transform.position = GameController.instance.cropShadow.transform.position + Vector3.up * 0.4f;
			}
			else
			{
				t += Time.deltaTime;
				// While the copy stays aligned, its draw order is refreshed from the shadow's y at
				// most every 0.1 s.
				if (t > 0.1f)
				{
					DynamicCController.instance.OneOnePlaySR.sortingOrder = 340 - (int)(340f * ((GameController.instance.cropShadow.transform.position.y + 17f) / 34f));
					t = 0f;
				}
			}
			// Once the copy passes below the shadow, it pauses 0.5 s and restarts from the top,
			// giving a repeating drop.
			if (DynamicCController.instance.OneOnePlaySR.transform.position.y < GameController.instance.cropShadow.transform.position.y)
			{
				yield return new WaitForSeconds(0.5f);
				a = 1f;
				DynamicCController.instance.OneOnePlaySR.color = Color.yellow;
				DynamicCController.instance.OneOnePlaySR.transform.position = GameController.instance.cropShadow.transform.position + Vector3.up * 0.4f;
			}
			if (!canMove)
			{
				break;
			}
		}
		DynamicCController.instance.OneOnePlaySR.transform.position = Vector3.down * 100f;
	}

	private void ShowCropShadow(GameObject go)
	{
		// Eight linecasts around the dragged tile (right, up-right, up, up-left, left, down-left,
		// down, down-right) use the short size lengths. Any collider within reach sends the shadow
		// back to initPos; only a clear spot lets AlineGrid snap it to a neighbour.
		RaycastHit2D hit = Physics2D.Linecast(base.transform.position, base.transform.position + Vector3.right * sizeRightLeft);
		if (hit.collider != null)
		{
			go.transform.position = initPos;
			return;
		}
		// Diagonals are normalized first, so sizeXie is the true probe length; CheckIsOk instead
		// uses the raw (±0.2, ±0.14) offsets.
		hit = Physics2D.Linecast(base.transform.position, base.transform.position + new Vector3(0.2f, 0.14f, 0f).normalized * sizeXie);
		if (hit.collider != null)
		{
			go.transform.position = initPos;
			return;
		}
		hit = Physics2D.Linecast(base.transform.position, base.transform.position + Vector3.up * sizeUpDown);
		if (hit.collider != null)
		{
			go.transform.position = initPos;
			return;
		}
		hit = Physics2D.Linecast(base.transform.position, base.transform.position + new Vector3(-0.2f, 0.14f, 0f).normalized * sizeXie);
		if (hit.collider != null)
		{
			go.transform.position = initPos;
			return;
		}
		hit = Physics2D.Linecast(base.transform.position, base.transform.position + Vector3.left * sizeRightLeft);
		if (hit.collider != null)
		{
			go.transform.position = initPos;
			return;
		}
		hit = Physics2D.Linecast(base.transform.position, base.transform.position + new Vector3(-0.2f, -0.14f, 0f).normalized * sizeXie);
		if (hit.collider != null)
		{
			go.transform.position = initPos;
			return;
		}
		hit = Physics2D.Linecast(base.transform.position, base.transform.position + Vector3.down * sizeUpDown);
		if (hit.collider != null)
		{
			go.transform.position = initPos;
			return;
		}
		hit = Physics2D.Linecast(base.transform.position, base.transform.position + new Vector3(0.2f, -0.14f, 0f).normalized * sizeXie);
		if (hit.collider != null)
		{
			go.transform.position = initPos;
		}
		else
		{
			AlineGrid(go);
		}
	}

	private void OnMouseUp()
	{
		// The shadow is parked far off (x = 1000) on every release, whether or not a drag
		// happened.
		GameController.instance.cropShadow.transform.position = Vector3.right * 1000f;
		// A click, a hold shorter than 0.5 s, or a drag cancelled by early motion only restores
		// the collider and the draw order.
		if (!canMove || dragTime < 0.5f)
		{
			polyCol.enabled = true;
			sR.sortingOrder = initSortingOrder;
			canMove = false;
			return;
		}
		// If a raycast from the drop point reports a collider, the tile goes straight back;
		// otherwise CanMove runs the full probe and snap.
		if (Physics2D.Raycast(base.transform.position, Vector3.forward).collider != null)
		{
			base.transform.position = initPos;
		}
		else
		{
			CanMove();
		}
		canMove = false;
		polyCol.enabled = true;
		// Draw order is recomputed from the final y after CanMove or the snap back, so it matches
		// where the tile ended.
		sR.sortingOrder = 340 - (int)(340f * ((base.transform.position.y + 17f) / 34f));
		sR.color = new Color(1f, 1f, 1f, 1f);
		CropLandMoveShowS.instance.transform.position = Vector3.down * 1000f;
		PoolManager.CreatObj("Prefabs/ParticlePres/zacao").transform.position = base.transform.position;
		StartCoroutine(IED());
		AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/placeok"), base.transform.position, false, DontDisScript.instance.otherVolume);
	}

	/// <summary>
	/// Landing bounce over about 0.5 s. |sin(4πt)| gives a hop every 0.25 s while offset shrinks
	/// from 0.1 by roughly t²/2. The first peak, near t = 0.125, is about 0.09 high and the second,
	/// near 0.375, about 0.03. At the end the tile is set back exactly to initMyPos.
	/// </summary>
	private IEnumerator IED()
	{
		VibrationController.instance.LightImpact();
		yield return null;
		// isOperateUp is cleared one frame after the release rather than at once.
		OperatePanelS.instance.isOperateUp = false;
		Vector3 initMyPos = base.transform.position;
		float offset = 0.1f;
		float w = 4f * Mathf.PI;
		float time1 = 0f;
		do
		{
			yield return null;
			time1 += Time.deltaTime;
			offset -= time1 * Time.deltaTime;
			base.transform.position = initMyPos + Vector3.up * offset * Mathf.Abs(Mathf.Sin(w * time1));
		}
		while (!(time1 > 0.5f));
		base.transform.position = initMyPos;
	}

	/// <summary>
	/// Applies the same eight short probes as ShowCropShadow to the tile itself at the drop point.
	/// Any hit returns it to initPos with its old order; a clear spot hands the tile to AlineGrid.
	/// </summary>
	private void CanMove()
	{
		RaycastHit2D hit = Physics2D.Linecast(base.transform.position, base.transform.position + Vector3.right * sizeRightLeft);
		if (hit.collider != null)
		{
			base.transform.position = initPos;
			sR.sortingOrder = initSortingOrder;
			return;
		}
		hit = Physics2D.Linecast(base.transform.position, base.transform.position + new Vector3(0.2f, 0.14f, 0f).normalized * sizeXie);
		if (hit.collider != null)
		{
			base.transform.position = initPos;
			sR.sortingOrder = initSortingOrder;
			return;
		}
		hit = Physics2D.Linecast(base.transform.position, base.transform.position + Vector3.up * sizeUpDown);
		if (hit.collider != null)
		{
			base.transform.position = initPos;
			sR.sortingOrder = initSortingOrder;
			return;
		}
		hit = Physics2D.Linecast(base.transform.position, base.transform.position + new Vector3(-0.2f, 0.14f, 0f).normalized * sizeXie);
		if (hit.collider != null)
		{
			base.transform.position = initPos;
			sR.sortingOrder = initSortingOrder;
			return;
		}
		hit = Physics2D.Linecast(base.transform.position, base.transform.position + Vector3.left * sizeRightLeft);
		if (hit.collider != null)
		{
			base.transform.position = initPos;
			sR.sortingOrder = initSortingOrder;
			return;
		}
		hit = Physics2D.Linecast(base.transform.position, base.transform.position + new Vector3(-0.2f, -0.14f, 0f).normalized * sizeXie);
		if (hit.collider != null)
		{
			base.transform.position = initPos;
			sR.sortingOrder = initSortingOrder;
			return;
		}
		hit = Physics2D.Linecast(base.transform.position, base.transform.position + Vector3.down * sizeUpDown);
		if (hit.collider != null)
		{
			base.transform.position = initPos;
			sR.sortingOrder = initSortingOrder;
			return;
		}
		hit = Physics2D.Linecast(base.transform.position, base.transform.position + new Vector3(0.2f, -0.14f, 0f).normalized * sizeXie);
		if (hit.collider != null)
		{
			base.transform.position = initPos;
			sR.sortingOrder = initSortingOrder;
		}
		else
		{
			AlineGrid(base.gameObject);
		}
	}

	/// <summary>
	/// Snaps go next to the closest neighbouring object, found by eight longer linecasts from this
	/// tile. Distance is measured to the hit object's transform, not to the hit point. Axial probes
	/// replace the best only when strictly closer, while diagonals also replace it on a tie, so a
	/// diagonal wins equal distances and the last diagonal probed wins among those.
	/// </summary>
	private void AlineGrid(GameObject go)
	{
		int direction = 0;
		// Starting at 10 means any hit whose object centre is nearer than 10 units counts; with no
		// hit, direction stays 0.
		float minDistance = 10f;
		RaycastHit2D hitRight = Physics2D.Linecast(base.transform.position, base.transform.position + Vector3.right * canMoveRightLeft);
		if (hitRight.collider != null)
		{
			direction = 1;
			minDistance = Vector3.Distance(base.transform.position, hitRight.transform.position);
		}
		RaycastHit2D hitUp = Physics2D.Linecast(base.transform.position, base.transform.position + Vector3.up * canMoveUpDown);
		if (hitUp.collider != null)
		{
			float distanceUp = Vector3.Distance(base.transform.position, hitUp.transform.position);
			if (distanceUp < minDistance)
			{
				direction = 2;
				minDistance = distanceUp;
			}
		}
		RaycastHit2D hitLeft = Physics2D.Linecast(base.transform.position, base.transform.position + Vector3.left * canMoveRightLeft);
		if (hitLeft.collider != null)
		{
			float distanceLeft = Vector3.Distance(base.transform.position, hitLeft.transform.position);
			if (distanceLeft < minDistance)
			{
				direction = 3;
				minDistance = distanceLeft;
			}
		}
		RaycastHit2D hitDown = Physics2D.Linecast(base.transform.position, base.transform.position + Vector3.down * canMoveUpDown);
		if (hitDown.collider != null)
		{
			float distanceDown = Vector3.Distance(base.transform.position, hitDown.transform.position);
			if (distanceDown < minDistance)
			{
				direction = 4;
				minDistance = distanceDown;
			}
		}
		RaycastHit2D hitUpRight = Physics2D.Linecast(base.transform.position, base.transform.position + new Vector3(0.2f, 0.14f, 0f).normalized * canMoveXie);
		if (hitUpRight.collider != null)
		{
			float distanceUpRight = Vector3.Distance(base.transform.position, hitUpRight.transform.position);
			if (distanceUpRight <= minDistance)
			{
				direction = 5;
				minDistance = distanceUpRight;
			}
		}
		RaycastHit2D hitUpLeft = Physics2D.Linecast(base.transform.position, base.transform.position + new Vector3(-0.2f, 0.14f, 0f).normalized * canMoveXie);
		if (hitUpLeft.collider != null)
		{
			float distanceUpLeft = Vector3.Distance(base.transform.position, hitUpLeft.transform.position);
			if (distanceUpLeft <= minDistance)
			{
				direction = 6;
				minDistance = distanceUpLeft;
			}
		}
		RaycastHit2D hitDownLeft = Physics2D.Linecast(base.transform.position, base.transform.position + new Vector3(-0.2f, -0.14f, 0f).normalized * canMoveXie);
		if (hitDownLeft.collider != null)
		{
			float distanceDownLeft = Vector3.Distance(base.transform.position, hitDownLeft.transform.position);
			if (distanceDownLeft <= minDistance)
			{
				direction = 7;
				minDistance = distanceDownLeft;
			}
		}
		RaycastHit2D hitDownRight = Physics2D.Linecast(base.transform.position, base.transform.position + new Vector3(0.2f, -0.14f, 0f).normalized * canMoveXie);
		if (hitDownRight.collider != null)
		{
			float distanceDownRight = Vector3.Distance(base.transform.position, hitDownRight.transform.position);
			if (distanceDownRight <= minDistance)
			{
				direction = 8;
				minDistance = distanceDownRight;
			}
		}
		// The offsets put go one grid step from the neighbour: 0.8 across, 0.56 up or down, or
		// (0.4, 0.28) diagonally. For example, a neighbour found up-right at (2, 1) puts go at
		// (1.6, 0.72).
		switch (direction)
		{
		case 1:
			go.transform.position = hitRight.transform.position + Vector3.left * 0.8f;
			break;
		case 2:
			go.transform.position = hitUp.transform.position + Vector3.down * 0.56f;
			break;
		case 3:
			go.transform.position = hitLeft.transform.position + Vector3.right * 0.8f;
			break;
		case 4:
			go.transform.position = hitDown.transform.position + Vector3.up * 0.56f;
			break;
		case 5:
			go.transform.position = hitUpRight.transform.position + new Vector3(-0.4f, -0.28f, 0f);
			break;
		case 6:
			go.transform.position = hitUpLeft.transform.position + new Vector3(0.4f, -0.28f, 0f);
			break;
		case 7:
			go.transform.position = hitDownLeft.transform.position + new Vector3(0.4f, 0.28f, 0f);
			break;
		case 8:
			go.transform.position = hitDownRight.transform.position + new Vector3(-0.4f, 0.28f, 0f);
			break;
		default:
			// With no neighbour, the shadow marks the current position and the tile's z is set
			// from x: x = 0 gives (0 - 40) / 10 = -4, and x = 10 gives -5. This runs when go is
			// the shadow too, so the tile's z also changes during the drag.
			GameController.instance.cropShadow.transform.position = base.transform.position;
			if (base.tag == Tag.cropLand)
			{
				base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, (-base.transform.position.x - 40f) / 10f);
			}
			else if (base.tag == Tag.treeLand)
			{
				base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, (-base.transform.position.x - 40f) / 10f);
			}
			break;
		}
		// Whatever spot was chosen must pass CheckIsOk; on failure go, whether shadow or tile,
		// returns to initPos.
		if (!CheckIsOk(go))
		{
			go.transform.position = initPos;
			return;
		}
		// For the shadow the work ends here; only the tile itself records its new position.
		if (go != base.gameObject)
		{
			return;
		}
		// The tile's z is set from x again and stored as myPos on CropItem or TreeItem; a tile
		// with neither tag keeps its z and stores nothing.
		if (base.tag == Tag.cropLand)
		{
			base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, (-base.transform.position.x - 40f) / 10f);
			cropItem.myPos = base.transform.position;
		}
		else if (base.tag == Tag.treeLand)
		{
			base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, (-base.transform.position.x - 40f) / 10f);
			treeItem.myPos = base.transform.position;
		}
		GameController.instance.cropShadow.transform.position = Vector3.right * 1000f;
	}

	/// <summary>
	/// Final clearance test for go at its new spot: eight linecasts reaching half a grid step (0.4
	/// across, 0.28 up or down, the raw (±0.2, ±0.14) diagonals), that is, up to the midpoint
	/// toward each neighbouring cell. Returns true only if none hits. When go is the tile, its
	/// collider is still off, because OnMouseUp re-enables it only after CanMove returns.
	/// </summary>
	private bool CheckIsOk(GameObject go)
	{
		RaycastHit2D hit = Physics2D.Linecast(go.transform.position, go.transform.position + Vector3.right * 0.4f);
		if (hit.collider != null)
		{
			return false;
		}
		hit = Physics2D.Linecast(go.transform.position, go.transform.position + new Vector3(0.2f, 0.14f, 0f));
		if (hit.collider != null)
		{
			return false;
		}
		hit = Physics2D.Linecast(go.transform.position, go.transform.position + Vector3.up * 0.28f);
		if (hit.collider != null)
		{
			return false;
		}
		hit = Physics2D.Linecast(go.transform.position, go.transform.position + new Vector3(-0.2f, 0.14f, 0f));
		if (hit.collider != null)
		{
			return false;
		}
		hit = Physics2D.Linecast(go.transform.position, go.transform.position + Vector3.left * 0.4f);
		if (hit.collider != null)
		{
			return false;
		}
		hit = Physics2D.Linecast(go.transform.position, go.transform.position + new Vector3(-0.2f, -0.14f, 0f));
		if (hit.collider != null)
		{
			return false;
		}
		hit = Physics2D.Linecast(go.transform.position, go.transform.position + Vector3.down * 0.28f);
		if (hit.collider != null)
		{
			return false;
		}
		hit = Physics2D.Linecast(go.transform.position, go.transform.position + new Vector3(0.2f, -0.14f, 0f));
		if (hit.collider != null)
		{
			return false;
		}
		return true;
	}
}
