/*
 * Hides this sign when a mouse click or single touch is released, first resetting whichever linked
 * crop, tree or Varia sprite is set to the shared default sprite material. It reads per-frame
 * input, so it acts only if called on the frame the button or touch ends.
 */
using UnityEngine;

public class ShowSign : MonoBehaviour {

    /// <summary>
    /// Any of the three targets may be null; only the assigned ones are reset.
    /// </summary>
    public CropItem targetCrop;
    public TreeItem targetTree;
    public Varia targetVaria;

    public void ClickShowOrHide() {


        // A platformNum of 1 reads the left mouse button; any other value reads touch input.
        if (DontDisScript.platformNum == 1) {
            if (Input.GetMouseButtonUp(0)) {
                if (targetCrop != null) {
                    targetCrop.sR.material = DynamicCController.instance.spriteDefault;
                }
                if (targetTree != null) {
                    targetTree.sR.material = DynamicCController.instance.spriteDefault;

                }
                if (targetVaria != null) {
                    targetVaria.SR.material = DynamicCController.instance.spriteDefault;

                }
                // Deactivating the object hides the sign and stops its Update calls until
                // something reactivates it.
                gameObject.SetActive(false);
                return;
            }
        } else {
            // Touch branches act only with exactly one finger on screen, so multi-touch input
            // never hides the sign.
            if (Input.touchCount == 1) {
                // A platformNum of 2 and any other value other than 1 lead to the same reset and
                // hide.
                if (DontDisScript.platformNum == 2) {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended) {
                        if (targetCrop != null) {
                            targetCrop.sR.material = DynamicCController.instance.spriteDefault;

                        }
                        if (targetTree != null) {
                            targetTree.sR.material = DynamicCController.instance.spriteDefault;

                        }
                        if (targetVaria != null) {
                            targetVaria.SR.material = DynamicCController.instance.spriteDefault;

                        }
                        gameObject.SetActive(false);
                        return;
                    }

                } else {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended) {
                        if (targetCrop != null) {
                            targetCrop.sR.material = DynamicCController.instance.spriteDefault;

                        }
                        if (targetTree != null) {
                            targetTree.sR.material = DynamicCController.instance.spriteDefault;

                        }
                        if (targetVaria != null) {
                            targetVaria.SR.material = DynamicCController.instance.spriteDefault;

                        }
                        gameObject.SetActive(false);

                    }
                }
            }
        }




    }
}
