/*
 * Implements click selection and mouse dragging of map objects in the editor, plus applying typed
 * position and rotation values. The selection state is static, so every instance shares one
 * selected object: the parent of the clicked object, together with its MapObject entry, mesh
 * bounds and the editor's vector and text fields. A first click fills those fields and shows
 * SelectedObjectIcons. A second click on the same parent arms a drag, which OnMouseDrag carries
 * out and OnMouseUp ends. Update, on instances whose parent is selected, parses the text fields
 * when a request flag is set and writes the transform. Changes raise sendUpdatePosition or
 * sendUpdateRotation on the MapObject keyed by the object's name.
 */
using UnityEngine;

public class DragScript : MonoBehaviour {

    /// <summary>
    /// Copy of GameManager.isEditorServer, refreshed only in SelectObject; OnMouseDrag reads this
    /// copy, so it reflects the flag as of the last click.
    /// </summary>
    public static bool cachedIsEditorServer = false;

    /// <summary>
    /// Holds the parent of the clicked object, not the object carrying this script. Each instance
    /// compares its own parent to it to decide whether it owns the selection.
    /// </summary>
    public static GameObject selectedObject = null;
    public static Transform selectedTransform = null;
    /// <summary>
    /// Null when the parent's name is not a key in GameManager.mapObjects; OnMouseDrag then refuses
    /// to move the object.
    /// </summary>
    public static MapObject selectedMapObject = null;

    public bool onCreateIsLocked = false;

    /// <summary>
    /// Screen position of the object when the drag starts; its z (depth from the camera) is reused
    /// for every mouse position so the drag stays at a constant camera distance.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// World offset from the point under the cursor to the object, added back each drag frame so
    /// the object does not jump to the cursor; e.g. object at (5,0,5) and cursor point (4,0,5)
    /// gives (1,0,0).
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Mouse position recorded on a second click when the editor type is not EditorMove.
    /// </summary>
    private Vector2 offset2D;

    /// <summary>
    /// Per instance, true only after a click on an already selected parent; OnMouseDrag requires
    /// it, so the first click never moves anything.
    /// </summary>
    private bool isOnSecondClick = false;
    /// <summary>
    /// Set by a second click and cleared by OnMouseUp, so each drag needs a fresh second click.
    /// </summary>
    public static bool isDraggingObject = false;

    private Vector3 curPosition;
    /// <summary>
    /// Mesh bounds from the first MeshFilter found on the clicked object or its children.
    /// </summary>
    public static Bounds selectedObjectBounds;

    void OnMouseDown() {
        SelectObject();
    }

    void SelectObject() {
        if (DragScript.cachedIsEditorServer != GameManager.isEditorServer) {
            DragScript.cachedIsEditorServer = GameManager.isEditorServer;
        }

        // Outside the editor server, clicks neither select nor arm a drag.
        if (DragScript.cachedIsEditorServer) {
            // A second click on the already-selected object starts a drag instead of reselecting;
            // with DisplayEditorTypes.None it does nothing.
            if (DragScript.selectedObject == base.gameObject.transform.parent.gameObject) {
                if (GameManagerMenu.displayEditorType == GameManagerMenu.DisplayEditorTypes.None) {
                    return;
                }

                this.isOnSecondClick = true;

                // Resync the editor vectors with the transform before dragging, so Update compares
                // later typed values against the real current state.
                DragScript.editorMovePosition = DragScript.selectedTransform.position;
                DragScript.editorRotation = DragScript.selectedTransform.eulerAngles;
                DragScript.editorScale = DragScript.selectedTransform.localScale;

                if (GameManagerMenu.displayEditorType == GameManagerMenu.DisplayEditorTypes.EditorMove) {
                    this.screenPoint = Camera.main.WorldToScreenPoint(DragScript.selectedTransform.position);
                    this.offset = DragScript.selectedTransform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z));
                } else {
                    this.offset2D = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                }
                DragScript.isDraggingObject = true;
            } else {
                // A new selection clears the drag arming; another click is needed before dragging.
                this.isOnSecondClick = false;

                DragScript.selectedObject = base.gameObject.transform.parent.gameObject;
                DragScript.selectedTransform = DragScript.selectedObject.transform;
                // Null if the parent's name is not a key in mapObjects.
                GameManager.mapObjects.TryGetValue(DragScript.selectedObject.name, out DragScript.selectedMapObject);

                // Requires a MeshFilter on the clicked object or one of its children, or this line
                // dereferences null.
                DragScript.selectedObjectBounds = base.gameObject.GetComponentInChildren<MeshFilter>().mesh.bounds;

                // Seed the vector and its text form together so the parse in Update finds no
                // difference until the user edits a field.
                DragScript.editorMovePosition = DragScript.selectedTransform.position;
                DragScript.stringMoveX = DragScript.selectedTransform.position.x.ToString();
                DragScript.stringMoveY = DragScript.selectedTransform.position.y.ToString();
                DragScript.stringMoveZ = DragScript.selectedTransform.position.z.ToString ();

                DragScript.editorRotation = DragScript.selectedTransform.eulerAngles;
                DragScript.stringRotateX = DragScript.selectedTransform.eulerAngles.x.ToString();
                DragScript.stringRotateY = DragScript.selectedTransform.eulerAngles.y.ToString();
                DragScript.stringRotateZ = DragScript.selectedTransform.eulerAngles.z.ToString();

                DragScript.editorScale = DragScript.selectedTransform.localScale;
                DragScript.stringScaleX = DragScript.selectedTransform.localScale.x.ToString();
                DragScript.stringScaleY = DragScript.selectedTransform.localScale.y.ToString();
                DragScript.stringScaleZ = DragScript.selectedTransform.localScale.z.ToString();

                SelectedObjectIcons.thisInstance.SetVisibility(true);
                SelectedObjectIcons.thisInstance.transform.position = DragScript.selectedTransform.position;
                if (DragScript.selectedMapObject != null) {
                    SelectedObjectIcons.thisInstance.SetText(DragScript.selectedMapObject.objectName);
                } else {
                    SelectedObjectIcons.thisInstance.SetText(string.Empty);
                }
            }
        }
    }

    void OnMouseUp() {
        DragScript.isDraggingObject = false;
    }

    void OnMouseDrag() {
        if (DragScript.cachedIsEditorServer) {
            // Dragging proceeds only for a known, unlocked map object that this instance's parent
            // owns, after a second click and before mouse-up.
            if (DragScript.selectedMapObject != null &&
                !DragScript.selectedMapObject.isLocked &&
                DragScript.selectedObject == base.gameObject.transform.parent.gameObject &&
                this.isOnSecondClick &&
                DragScript.isDraggingObject) {
                // Only EditorMove moves by drag; other editor types do nothing here.
                if (GameManagerMenu.displayEditorType == GameManagerMenu.DisplayEditorTypes.EditorMove) {
                    Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z);

                    // Project the mouse at the stored depth, then restore the grab offset.
                    this.curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + this.offset;
                    // Axes with drag disabled keep their current value; with snapMove, enabled axes
                    // are truncated toward zero, e.g. 3.7 becomes 3 and -3.7 becomes -3.
                    if (!DragScript.dragX) {
                        this.curPosition.x = DragScript.selectedTransform.position.x;
                    } else if (DragScript.snapMove) {
                        this.curPosition.x = (int)this.curPosition.x;
                    }
                    if (!DragScript.dragY) {
                        this.curPosition.y = DragScript.selectedTransform.position.y;
                    } else if (DragScript.snapMove) {
                        this.curPosition.y = (int)this.curPosition.y;
                    }
                    if (!DragScript.dragZ) {
                        this.curPosition.z = DragScript.selectedTransform.position.z;
                    } else if (DragScript.snapMove) {
                        this.curPosition.z = (int)this.curPosition.z;
                    }

                    if (DragScript.snapMove) {
                        DragScript.selectedTransform.position = new Vector3(this.curPosition.x, this.curPosition.y, this.curPosition.z);
                    } else {
                        DragScript.selectedTransform.position = this.curPosition;
                    }

                    // Keep the editor vectors and move strings in step with the dragged transform,
                    // so Update sees nothing pending.
                    DragScript.editorMovePosition = DragScript.selectedTransform.position;

                    DragScript.editorRotation = DragScript.selectedTransform.eulerAngles;
                    DragScript.editorScale = DragScript.selectedTransform.localScale;

                    DragScript.stringMoveX = DragScript.selectedTransform.position.x.ToString();
                    DragScript.stringMoveY = DragScript.selectedTransform.position.y.ToString();
                    DragScript.stringMoveZ = DragScript.selectedTransform.position.z.ToString ();

                    SelectedObjectIcons.thisInstance.transform.position = DragScript.selectedTransform.position;

                    // The key is the transform's name, which is the same as the selected parent's
                    // name.
                    if (GameManager.mapObjects.ContainsKey(DragScript.selectedTransform.name)) {
                        GameManager.mapObjects[DragScript.selectedTransform.name].sendUpdatePosition = true;
                    }
                }
            }
        }
    }

    [System.NonSerialized]
    public int rotationSnapAmount = 5;

    /// <summary>
    /// Sentinel (-1,-1,-1) until a first selection fills these from a transform.
    /// </summary>
    public static Vector3 editorMovePosition = new Vector3(-1f, -1f, -1f);
    public static Vector3 editorRotation = new Vector3(-1f, -1f, -1f);
    public static Vector3 editorScale = new Vector3(-1f, -1f, -1f);

    /// <summary>
    /// Axes the drag follows; by default X and Z, so a drag slides the object horizontally at its
    /// current height.
    /// </summary>
    public static bool dragX = true;
    public static bool dragY = false;
    public static bool dragZ = true;

    /// <summary>
    /// Text shown and edited for position; parsed in Update only when requireMoveUpdate is set.
    /// </summary>
    public static string stringMoveX = "0";
    public static string stringMoveY = "0";
    public static string stringMoveZ = "0";

    /// <summary>
    /// Two-stage request: requireMoveUpdate asks Update to parse the text fields, and
    /// requireMoveUpdate2 is set when a parsed value differs and is cleared when the transform is
    /// written.
    /// </summary>
    public static bool requireMoveUpdate = false;
    public static bool requireMoveUpdate2 = false;

    /// <summary>
    /// When true, dragged enabled axes are truncated to whole units.
    /// </summary>
    public static bool snapMove = true;

    public static bool dragRotateX = false;
    public static bool dragRotateY = true;
    public static bool dragRotateZ = false;

    public static string stringRotateX = "0";
    public static string stringRotateY = "0";
    public static string stringRotateZ = "0";

    public static bool requireRotateUpdate = false;
    public static bool requireRotateUpdate2 = false;

    public static bool snapRotate = true;

    public static bool dragScaleX = true;
    public static bool dragScaleY = true;
    public static bool dragScaleZ = true;

    public static string stringScaleX = "0";
    public static string stringScaleY = "0";
    public static string stringScaleZ = "0";

    public static bool requireScaleUpdate = false;
    public static bool requireScaleUpdate2 = false;

    public static bool snapScale = true;

    /// <summary>
    /// Scratch values for the parse in Update.
    /// </summary>
    private float tempFloat;
    private bool tempBool;

    void Update() {
        // Reads GameManager.isEditorServer directly rather than the cached copy.
        if (GameManager.isEditorServer) {
            // Several children of the selected parent may each run this; the first one clears the
            // request flags, so later ones find nothing to apply.
            if (DragScript.selectedObject == base.gameObject.transform.parent.gameObject) {
                // Typed positions apply in EditorMove, EditorCopy and EditorSelect.
                if (GameManagerMenu.displayEditorType == GameManagerMenu.DisplayEditorTypes.EditorMove ||
                    GameManagerMenu.displayEditorType == GameManagerMenu.DisplayEditorTypes.EditorCopy ||
                    GameManagerMenu.displayEditorType == GameManagerMenu.DisplayEditorTypes.EditorSelect) {

                    if (DragScript.requireMoveUpdate == true) {
                        DragScript.requireMoveUpdate = false;
                        // The preassignment is overwritten by TryParse; an axis changes only if
                        // its text parses and differs, e.g. "12.5" against 10 sets x to 12.5,
                        // while "abc" leaves x unchanged.
                        this.tempFloat = DragScript.editorMovePosition.x;
                        this.tempBool = float.TryParse(DragScript.stringMoveX, out tempFloat);
                        if (this.tempBool && tempFloat != DragScript.editorMovePosition.x) {
                            DragScript.editorMovePosition.x = float.Parse(DragScript.stringMoveX);
                            DragScript.requireMoveUpdate2 = true;
                        }
                        this.tempFloat = DragScript.editorMovePosition.y;
                        this.tempBool = float.TryParse(DragScript.stringMoveY, out tempFloat);
                        if (this.tempBool && tempFloat != DragScript.editorMovePosition.y) {
                            DragScript.editorMovePosition.y = float.Parse(DragScript.stringMoveY);
                            DragScript.requireMoveUpdate2 = true;
                        }
                        this.tempFloat = DragScript.editorMovePosition.z;
                        this.tempBool = float.TryParse(DragScript.stringMoveZ, out tempFloat);
                        if (this.tempBool && tempFloat != DragScript.editorMovePosition.z) {
                            DragScript.editorMovePosition.z = float.Parse(DragScript.stringMoveZ);
                            DragScript.requireMoveUpdate2 = true;
                        }
                    }
                    // If the transform already equals the parsed position, requireMoveUpdate2
                    // stays set and nothing is sent.
                    if (DragScript.requireMoveUpdate2 == true &&
                        DragScript.selectedTransform.position != DragScript.editorMovePosition) {
                        DragScript.requireMoveUpdate2 = false;
                        DragScript.selectedTransform.position = DragScript.editorMovePosition;
                        SelectedObjectIcons.thisInstance.transform.position = DragScript.selectedTransform.position;

                        if (GameManager.mapObjects.ContainsKey(DragScript.selectedTransform.name)) {
                            GameManager.mapObjects[DragScript.selectedTransform.name].sendUpdatePosition = true;
                        }
                    }
                }

                // Typed rotation applies only in EditorMove.
                if (GameManagerMenu.displayEditorType == GameManagerMenu.DisplayEditorTypes.EditorMove) {
                    if (DragScript.requireRotateUpdate == true) {
                        DragScript.requireRotateUpdate = false;
                        this.tempFloat = DragScript.editorRotation.x;
                        // Same parse-and-compare rule as position, per axis.
                        this.tempBool = float.TryParse(DragScript.stringRotateX, out tempFloat);
                        if (this.tempBool && tempFloat != DragScript.editorRotation.x) {
                            DragScript.editorRotation.x = float.Parse(DragScript.stringRotateX);
                            DragScript.requireRotateUpdate2 = true;
                        }
                        this.tempFloat = DragScript.editorRotation.y;
                        this.tempBool = float.TryParse(DragScript.stringRotateY, out tempFloat);
                        if (this.tempBool && tempFloat != DragScript.editorRotation.y) {
                            DragScript.editorRotation.y = float.Parse(DragScript.stringRotateY);
                            DragScript.requireRotateUpdate2 = true;
                        }
                        this.tempFloat = DragScript.editorRotation.z;
                        this.tempBool = float.TryParse(DragScript.stringRotateZ, out tempFloat);
                        if (this.tempBool && tempFloat != DragScript.editorRotation.z) {
                            DragScript.editorRotation.z = float.Parse(DragScript.stringRotateZ);
                            DragScript.requireRotateUpdate2 = true;
                        }
                    }
                    if (DragScript.requireRotateUpdate2 == true &&
                        DragScript.selectedTransform.eulerAngles != DragScript.editorRotation) {
                        DragScript.requireRotateUpdate2 = false;
                        // Unity reads eulerAngles back in the 0 to 360 range, so a typed -90 is
                        // later read as 270.
                        DragScript.selectedTransform.eulerAngles = DragScript.editorRotation;

                        if (GameManager.mapObjects.ContainsKey(DragScript.selectedTransform.name)) {
                            GameManager.mapObjects[DragScript.selectedTransform.name].sendUpdateRotation = true;
                        }
                    }
                }
            }
        }
    }
}
