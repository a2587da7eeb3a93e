/*
 * Keeps fixed pools of path-piece instances, one pool per kind of piece, so pieces can be shown
 * and recycled instead of created during play. loadAssets reads each count field, allocates the
 * matching array and fills it with hidden, named, scaled and turned clones of the matching prefab.
 * init and pathObjectReseter then walk the same twelve arrays, so loadAssets has to run first for
 * the pools to hold instances. init hides every pooled piece. pathObjectReseter touches only
 * pieces that are already hidden: it puts each back at the origin with its base turn and restores
 * the visibility of its lane groups and named extra children. The shown code never activates a
 * piece or moves it away from the origin.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PathManager : MonoBehaviour
{
	
	/// <summary>
	/// Prefab references set on the component. loadAssets clones each pooled kind from the field of
	/// matching name, for example straight_path into straightPathObject and river_path into
	/// riverPathObject.
	/// </summary>
	public GameObject straight_path;
	
	public GameObject broken_path;
	
	public GameObject plank_path;
	
	public GameObject straighttree_path;
	
	public GameObject brokentree_path;
	
	public GameObject left_path;
	
	public GameObject right_path;
	
	public GameObject rightGorilla_path;
	
	public GameObject leftGorilla_path;
	
	public GameObject threeway_path;
	
	public GameObject stone_path;
	
	public GameObject river_path;
	
	public GameObject uphill_path;
	
	public GameObject downhill_path;
	
	/// <summary>
	/// Pool arrays, each paired with the count field after it. loadAssets replaces every one of
	/// these with a new array of that count, so entries assigned to the arrays in the Inspector do
	/// not survive the call.
	/// </summary>
	public GameObject[] straightPathObject;
	
	/// <summary>
	/// Pool sizes are read only when loadAssets allocates the arrays, so changing one later has no
	/// effect until loadAssets runs again. Zero gives an empty pool whose loops all skip. A
	/// negative value makes the array allocation throw OverflowException, and because all
	/// allocations come before the fill loops, that happens before any clone is made.
	/// </summary>
	public int straightPathObjectCount;
	
	public GameObject[] brokenPathObject;
	
	public int brokenPathObjectCount;
	
	public GameObject[] straightTreePathObject;
	
	public int straightTreePathObjectCount;
	
	public GameObject[] brokenTreePathObject;
	
	public int brokenTreePathObjectCount;
	
	public GameObject[] stonePathObject;
	
	public int stonePathObjectCount;
	
	public GameObject[] leftPathObject;
	
	public int leftPathObjectCount;
	
	public GameObject[] rightPathObject;
	
	public int rightPathObjectCount;
	
	public GameObject[] rightGorillaPathObject;
	
	public int rightGorillaPathObjectCount;
	
	public GameObject[] leftGorillaPathObject;
	
	public int leftGorillaPathObjectCount;
	
	public GameObject[] riverPathObject;
	
	public int riverPathObjectCount;
	
	public GameObject[] uphillPathObject;
	
	public int uphillPathObjectCount;
	
	public GameObject[] downhillPathObject;
	
	public int downhillPathObjectCount;
	
	/// <summary>
	/// Uniform scale set on all three axes of every clone in loadAssets; 15 gives a localScale of
	/// (15, 15, 15). pathObjectReseter never rescales, so a later change only reaches clones made
	/// by a later loadAssets call.
	/// </summary>
	public float scaleSize;
	
	public PlayerScript playerScript;
	
	/// <summary>
	/// Sets the default scale. Unity builds the component through this constructor and then writes
	/// in any value serialized on it, so a scaleSize saved in the scene replaces the 15.
	/// </summary>
	public PathManager()
	{
		scaleSize = 15f;
	}
	
	public virtual void Start()
	{
	}
	
	/// <summary>
	/// Allocates all twelve pool arrays first and then fills them kind by kind, each clone from its
	/// matching prefab. Each clone is deactivated at once, named with its kind plus its index,
	/// scaled by scaleSize and, for most kinds, turned about Y. Calling this again builds fresh
	/// arrays and clones. The earlier clones are no longer referenced from these fields, and the
	/// shown code does not destroy them, so they stay in the scene.
	/// </summary>
	public virtual void loadAssets()
	{
		straightPathObject = new GameObject[straightPathObjectCount];
		brokenPathObject = new GameObject[brokenPathObjectCount];
		straightTreePathObject = new GameObject[straightTreePathObjectCount];
		brokenTreePathObject = new GameObject[brokenTreePathObjectCount];
		stonePathObject = new GameObject[stonePathObjectCount];
		leftPathObject = new GameObject[leftPathObjectCount];
		rightPathObject = new GameObject[rightPathObjectCount];
		rightGorillaPathObject = new GameObject[rightGorillaPathObjectCount];
		leftGorillaPathObject = new GameObject[leftGorillaPathObjectCount];
		riverPathObject = new GameObject[riverPathObjectCount];
		uphillPathObject = new GameObject[uphillPathObjectCount];
		downhillPathObject = new GameObject[downhillPathObjectCount];
		int i = 0;
		// Straight pieces get no turn, so each keeps the prefab's own rotation.
		while (i < straightPathObject.Length)
		{
			straightPathObject[i] = ((GameObject)Instantiate(straight_path));
			// Hidden straight after cloning so pooled pieces stay out of view until something
			// activates them. pathObjectReseter also depends on this flag, since it resets only
			// pieces whose own active flag is off.
			straightPathObject[i].SetActive(false);
			// The index suffix makes each clone's name unique within its pool; index 3 of this
			// pool becomes "StraightPath3".
			straightPathObject[i].name = "StraightPath" + i;
			straightPathObject[i].transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);
			i++;
		}
		int j = 0;
		// Broken-tree pieces are cloned like straight ones, with no turn applied.
		while (j < brokenTreePathObject.Length)
		{
			brokenTreePathObject[j] = ((GameObject)Instantiate(brokentree_path));
			brokenTreePathObject[j].SetActive(false);
			brokenTreePathObject[j].name = "BrokenTreePath" + j;
			brokenTreePathObject[j].transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);
			j++;
		}
		int k = 0;
		while (k < stonePathObject.Length)
		{
			stonePathObject[k] = ((GameObject)Instantiate(stone_path));
			stonePathObject[k].SetActive(false);
			stonePathObject[k].name = "StonePath" + k;
			// A turn of zero on every axis, so the stone piece keeps the prefab's rotation. This
			// matches the zero rotation pathObjectReseter later sets only if the prefab root is
			// unrotated.
			stonePathObject[k].transform.Rotate(0f, 0f, 0f);
			stonePathObject[k].transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);
			k++;
		}
		int l = 0;
		while (l < leftPathObject.Length)
		{
			leftPathObject[l] = ((GameObject)Instantiate(left_path));
			leftPathObject[l].SetActive(false);
			leftPathObject[l].name = "LeftPath" + l;
			// Rotate turns relative to the clone's current rotation, so the result is the prefab's
			// rotation plus 180 degrees about Y. pathObjectReseter instead sets an absolute 180,
			// and the two agree only when the prefab root starts unrotated.
			leftPathObject[l].transform.Rotate(0f, 180f, 0f);
			leftPathObject[l].transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);
			l++;
		}
		int m = 0;
		while (m < rightPathObject.Length)
		{
			rightPathObject[m] = ((GameObject)Instantiate(right_path));
			rightPathObject[m].SetActive(false);
			rightPathObject[m].name = "RightPath" + m;
			rightPathObject[m].transform.Rotate(0f, 180f, 0f);
			rightPathObject[m].transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);
			m++;
		}
		int n = 0;
		while (n < brokenPathObject.Length)
		{
			brokenPathObject[n] = ((GameObject)Instantiate(broken_path));
			brokenPathObject[n].SetActive(false);
			brokenPathObject[n].name = "BrokenPath" + n;
			// The broken, straight-tree and both gorilla pools get the same 180 degree turn as the
			// left and right pools. pathObjectReseter restores that same angle for them.
			brokenPathObject[n].transform.Rotate(0f, 180f, 0f);
			brokenPathObject[n].transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);
			n++;
		}
		int i2 = 0;
		while (i2 < straightTreePathObject.Length)
		{
			straightTreePathObject[i2] = ((GameObject)Instantiate(straighttree_path));
			straightTreePathObject[i2].SetActive(false);
			straightTreePathObject[i2].name = "StraightTreePath" + i2;
			straightTreePathObject[i2].transform.Rotate(0f, 180f, 0f);
			straightTreePathObject[i2].transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);
			i2++;
		}
		int n2 = 0;
		while (n2 < leftGorillaPathObject.Length)
		{
			leftGorillaPathObject[n2] = ((GameObject)Instantiate(leftGorilla_path));
			leftGorillaPathObject[n2].SetActive(false);
			leftGorillaPathObject[n2].name = "LeftGorillaPath" + n2;
			leftGorillaPathObject[n2].transform.Rotate(0f, 180f, 0f);
			leftGorillaPathObject[n2].transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);
			n2++;
		}
		int i3 = 0;
		while (i3 < rightGorillaPathObject.Length)
		{
			rightGorillaPathObject[i3] = ((GameObject)Instantiate(rightGorilla_path));
			rightGorillaPathObject[i3].SetActive(false);
			rightGorillaPathObject[i3].name = "RightGorillaPath" + i3;
			rightGorillaPathObject[i3].transform.Rotate(0f, 180f, 0f);
			rightGorillaPathObject[i3].transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);
			i3++;
		}
		int n3 = 0;
		while (n3 < riverPathObject.Length)
		{
			riverPathObject[n3] = ((GameObject)Instantiate(river_path));
			riverPathObject[n3].SetActive(false);
			riverPathObject[n3].name = "RiverPath" + n3;
			// River pieces, like straight, broken-tree and stone ones, keep a zero turn.
			riverPathObject[n3].transform.Rotate(0f, 0f, 0f);
			riverPathObject[n3].transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);
			n3++;
		}
		int i4 = 0;
		while (i4 < uphillPathObject.Length)
		{
			uphillPathObject[i4] = ((GameObject)Instantiate(uphill_path));
			uphillPathObject[i4].SetActive(false);
			uphillPathObject[i4].name = "UpHillPath" + i4;
			// Uphill pieces are turned -90 degrees about Y, the opposite of the +90 given to
			// downhill pieces below.
			uphillPathObject[i4].transform.Rotate(0f, -90f, 0f);
			uphillPathObject[i4].transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);
			i4++;
		}
		int n4 = 0;
		while (n4 < downhillPathObject.Length)
		{
			downhillPathObject[n4] = ((GameObject)Instantiate(downhill_path));
			downhillPathObject[n4].SetActive(false);
			downhillPathObject[n4].name = "DownHillPath" + n4;
			// The last pool filled. The +90 here and the -90 above are the angles
			// pathObjectReseter sets absolutely when it resets these two pools.
			downhillPathObject[n4].transform.Rotate(0f, 90f, 0f);
			downhillPathObject[n4].transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);
			n4++;
		}
	}
	
	/// <summary>
	/// Deactivates every instance in all twelve pools without moving, turning or rescaling it, so
	/// pieces in play disappear but keep their last transform. Afterwards every piece is inactive,
	/// so a following pathObjectReseter call resets all of them. A null array, or a null entry in
	/// one, makes this throw.
	/// </summary>
	public virtual void init()
	{
		int i = 0;
		// The pools are visited in the same order loadAssets fills them, although the order has no
		// effect here: each SetActive(false) call is independent of the others.
		while (i < straightPathObject.Length)
		{
			straightPathObject[i].SetActive(false);
			i++;
		}
		int j = 0;
		while (j < brokenTreePathObject.Length)
		{
			brokenTreePathObject[j].SetActive(false);
			j++;
		}
		int k = 0;
		while (k < stonePathObject.Length)
		{
			stonePathObject[k].SetActive(false);
			k++;
		}
		int l = 0;
		while (l < leftPathObject.Length)
		{
			leftPathObject[l].SetActive(false);
			l++;
		}
		int m = 0;
		while (m < rightPathObject.Length)
		{
			rightPathObject[m].SetActive(false);
			m++;
		}
		int n = 0;
		while (n < brokenPathObject.Length)
		{
			brokenPathObject[n].SetActive(false);
			n++;
		}
		int i2 = 0;
		while (i2 < straightTreePathObject.Length)
		{
			straightTreePathObject[i2].SetActive(false);
			i2++;
		}
		int j2 = 0;
		while (j2 < leftGorillaPathObject.Length)
		{
			leftGorillaPathObject[j2].SetActive(false);
			j2++;
		}
		int k2 = 0;
		while (k2 < rightGorillaPathObject.Length)
		{
			rightGorillaPathObject[k2].SetActive(false);
			k2++;
		}
		int l2 = 0;
		while (l2 < riverPathObject.Length)
		{
			riverPathObject[l2].SetActive(false);
			l2++;
		}
		int i3 = 0;
		while (i3 < uphillPathObject.Length)
		{
			uphillPathObject[i3].SetActive(false);
			i3++;
		}
		int n2 = 0;
		while (n2 < downhillPathObject.Length)
		{
			downhillPathObject[n2].SetActive(false);
			n2++;
		}
	}
	
	public virtual void Update()
	{
	}
	
	/// <summary>
	/// Brings every hidden pool piece back to a clean state for reuse. Pieces whose own active flag
	/// is still on are skipped, so pieces in use are left alone. Each reset piece goes to world
	/// position (0, 0, 0) with an absolute rotation matching the turn its kind got in loadAssets.
	/// Its direct children are then matched by exact, case-sensitive name. Scale is never touched,
	/// and children whose names match no case keep their state.
	/// </summary>
	public virtual void pathObjectReseter()
	{
		int i = 0;
		while (i < straightPathObject.Length)
		{
			// activeSelf reads only this object's own flag, not its parents'. A piece whose own
			// flag is on is therefore skipped even if something above it is inactive.
			if (!straightPathObject[i].activeSelf)
			{
				// The rotation is set as an absolute value rather than through Rotate, so repeated
				// resets never add up; for the straight pool it is zero.
				straightPathObject[i].transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
				straightPathObject[i].transform.position = new Vector3(0f, 0f, 0f);
				{
					Transform child = null;
					// Walks only the direct children of the piece. The lane groups' own children
					// are walked in the inner loops below, and anything deeper is not visited.
					var children = UnityRuntimeServices.GetEnumerator(straightPathObject[i].transform);
					while (children.MoveNext())
					{
						child = (Transform)children.Current;
						// A lane group is hidden while each of its children is switched back on.
						// The children then have their own flag set but stay invisible, because an
						// inactive parent keeps them out of the hierarchy, until the lane group
						// itself is activated. For example, if a "left" group holds three
						// children, all three end with activeSelf true and activeInHierarchy
						// false.
						if (child.name == "left")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						// "middle" and "right" get the same treatment as "left", so all three lane
						// groups leave the reset hidden with their contents re-enabled.
						if (child.name == "middle")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "right")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						// The straight pool is the only one whose reset hides a "power_up" child.
						// It is switched off, and its own children are not touched.
						if (child.name == "power_up")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
						}
					}
				}
			}
			i++;
		}
		int j = 0;
		while (j < brokenTreePathObject.Length)
		{
			// Broken-tree pieces reset like straight ones at zero rotation, with the same three
			// lane groups.
			if (!brokenTreePathObject[j].activeSelf)
			{
				brokenTreePathObject[j].transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
				brokenTreePathObject[j].transform.position = new Vector3(0f, 0f, 0f);
				{
					Transform child = null;
					var children = UnityRuntimeServices.GetEnumerator(brokenTreePathObject[j].transform);
					while (children.MoveNext())
					{
						child = (Transform)children.Current;
						if (child.name == "left")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "middle")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "right")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						// Switched on rather than off, so the "treenew2" child shows on each
						// reused broken-tree piece whatever state it was left in.
						if (child.name == "treenew2")
						{
							child.gameObject.SetActive(true);
							UnityRuntimeServices.Update(children, child);
						}
					}
				}
			}
			j++;
		}
		int k = 0;
		while (k < stonePathObject.Length)
		{
			// Stone pieces reset at zero rotation with the same lane-group handling.
			if (!stonePathObject[k].activeSelf)
			{
				stonePathObject[k].transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
				stonePathObject[k].transform.position = new Vector3(0f, 0f, 0f);
				{
					Transform child = null;
					var children = UnityRuntimeServices.GetEnumerator(stonePathObject[k].transform);
					while (children.MoveNext())
					{
						child = (Transform)children.Current;
						if (child.name == "left")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "middle")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "right")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						// The stone pool's extra child is "stones", which is switched on, never
						// off, during a reset.
						if (child.name == "stones")
						{
							child.gameObject.SetActive(true);
							UnityRuntimeServices.Update(children, child);
						}
					}
				}
			}
			k++;
		}
		int l = 0;
		while (l < leftPathObject.Length)
		{
			if (!leftPathObject[l].activeSelf)
			{
				// Left, right and broken pieces reset to an absolute 180 degrees about Y. Only
				// their three lane groups are processed; no extra child is named for these kinds.
				leftPathObject[l].transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
				leftPathObject[l].transform.position = new Vector3(0f, 0f, 0f);
				{
					Transform child = null;
					var children = UnityRuntimeServices.GetEnumerator(leftPathObject[l].transform);
					while (children.MoveNext())
					{
						child = (Transform)children.Current;
						if (child.name == "left")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "middle")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "right")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
					}
				}
			}
			l++;
		}
		int m = 0;
		while (m < rightPathObject.Length)
		{
			// Same reset as the left pool: 180 degrees about Y, origin position, and lane groups
			// hidden with their children enabled.
			if (!rightPathObject[m].activeSelf)
			{
				rightPathObject[m].transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
				rightPathObject[m].transform.position = new Vector3(0f, 0f, 0f);
				{
					Transform child = null;
					var children = UnityRuntimeServices.GetEnumerator(rightPathObject[m].transform);
					while (children.MoveNext())
					{
						child = (Transform)children.Current;
						if (child.name == "left")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "middle")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "right")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
					}
				}
			}
			m++;
		}
		int n = 0;
		while (n < brokenPathObject.Length)
		{
			if (!brokenPathObject[n].activeSelf)
			{
				brokenPathObject[n].transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
				brokenPathObject[n].transform.position = new Vector3(0f, 0f, 0f);
				{
					Transform child = null;
					var children = UnityRuntimeServices.GetEnumerator(brokenPathObject[n].transform);
					while (children.MoveNext())
					{
						child = (Transform)children.Current;
						if (child.name == "left")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "middle")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "right")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
					}
				}
			}
			n++;
		}
		int i2 = 0;
		while (i2 < straightTreePathObject.Length)
		{
			if (!straightTreePathObject[i2].activeSelf)
			{
				// Straight-tree pieces use the 180 degree turn they got in loadAssets.
				straightTreePathObject[i2].transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
				straightTreePathObject[i2].transform.position = new Vector3(0f, 0f, 0f);
				{
					Transform child = null;
					var children = UnityRuntimeServices.GetEnumerator(straightTreePathObject[i2].transform);
					while (children.MoveNext())
					{
						child = (Transform)children.Current;
						if (child.name == "left")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "middle")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "right")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						// The straight-tree pool's extra child is "Cube", which is switched on
						// during each reset.
						if (child.name == "Cube")
						{
							child.gameObject.SetActive(true);
							UnityRuntimeServices.Update(children, child);
						}
					}
				}
			}
			i2++;
		}
		int n2 = 0;
		while (n2 < leftGorillaPathObject.Length)
		{
			// Both gorilla pools reset only the position, the 180 degree rotation and the lane
			// groups.
			if (!leftGorillaPathObject[n2].activeSelf)
			{
				leftGorillaPathObject[n2].transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
				leftGorillaPathObject[n2].transform.position = new Vector3(0f, 0f, 0f);
				{
					Transform child = null;
					var children = UnityRuntimeServices.GetEnumerator(leftGorillaPathObject[n2].transform);
					while (children.MoveNext())
					{
						child = (Transform)children.Current;
						if (child.name == "left")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "middle")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "right")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
					}
				}
			}
			n2++;
		}
		int i3 = 0;
		while (i3 < rightGorillaPathObject.Length)
		{
			if (!rightGorillaPathObject[i3].activeSelf)
			{
				rightGorillaPathObject[i3].transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
				rightGorillaPathObject[i3].transform.position = new Vector3(0f, 0f, 0f);
				{
					Transform child = null;
					var children = UnityRuntimeServices.GetEnumerator(rightGorillaPathObject[i3].transform);
					while (children.MoveNext())
					{
						child = (Transform)children.Current;
						if (child.name == "left")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "middle")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "right")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
					}
				}
			}
			i3++;
		}
		int n3 = 0;
		while (n3 < riverPathObject.Length)
		{
			if (!riverPathObject[n3].activeSelf)
			{
				// River pieces go back to zero rotation and have only their lane groups processed.
				riverPathObject[n3].transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
				riverPathObject[n3].transform.position = new Vector3(0f, 0f, 0f);
				{
					Transform child = null;
					var children = UnityRuntimeServices.GetEnumerator(riverPathObject[n3].transform);
					while (children.MoveNext())
					{
						child = (Transform)children.Current;
						if (child.name == "left")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "middle")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
						if (child.name == "right")
						{
							child.gameObject.SetActive(false);
							UnityRuntimeServices.Update(children, child);
							{
								Transform grandChild = null;
								var grandChildren = UnityRuntimeServices.GetEnumerator(child.gameObject.transform);
								UnityRuntimeServices.Update(children, child);
								while (grandChildren.MoveNext())
								{
									grandChild = (Transform)grandChildren.Current;
									grandChild.gameObject.SetActive(true);
									UnityRuntimeServices.Update(grandChildren, grandChild);
								}
							}
						}
					}
				}
			}
			n3++;
		}
		int i4 = 0;
		while (i4 < uphillPathObject.Length)
		{
			if (!uphillPathObject[i4].activeSelf)
			{
				// Uphill and downhill pieces get only their transform reset: position to the
				// origin and a -90 or +90 turn about Y. Their children are left as they are,
				// whatever their names.
				uphillPathObject[i4].transform.rotation = Quaternion.Euler(new Vector3(0f, -90f, 0f));
				uphillPathObject[i4].transform.position = new Vector3(0f, 0f, 0f);
			}
			i4++;
		}
		int n4 = 0;
		while (n4 < downhillPathObject.Length)
		{
			if (!downhillPathObject[n4].activeSelf)
			{
				// The absolute +90 here matches the turn downhill clones received in loadAssets
				// only when the prefab root starts unrotated, as with every other pool that Rotate
				// turned.
				downhillPathObject[n4].transform.rotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
				downhillPathObject[n4].transform.position = new Vector3(0f, 0f, 0f);
			}
			n4++;
		}
	}
	
	public virtual void Main()
	{
	}
}
