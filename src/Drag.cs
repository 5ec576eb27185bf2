/*
 * Lets the mouse drag a sprite and snaps Sand or Cmnt into place when it enters a zone. Start
 * records the sprite's home position and sorting order. A drag that ends outside the zone returns
 * the sprite to that home on release. Each mouse phase raises its matching event last.
 */
using System;
using UnityEngine;


/// <summary>
/// The mouse callbacks need a collider, and the snap destroys this BoxCollider to stop further
/// clicks.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    private Vector3 screenPoint;
    private Vector3 offset;




    /// <summary>
    /// Home local position and sorting order, taken in Start and restored by OnMouseUp.
    /// </summary>
    public Vector3 Pos;
    public int Sort;

    // Use this for initialization
    void Start()
    {
        Pos = transform.localPosition;
        Sort = GetComponent<SpriteRenderer>().sortingOrder;

    }

    void OnMouseDown()
    {

        // Stores the gap between the object and the cursor, so the grab point stays under the
        // cursor while dragging.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        if (gameObject.transform.name == "Sand")
        {
            GameObject.Find("Scene5").GetComponent<Scene5>().downArrow(-6.72f,1.8f);
            // Sorting order 50 draws the held sprite above the others until release.
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 50;
        }
        if (gameObject.transform.name == "Cmnt")
        {
            GameObject.Find("Scene5").GetComponent<Scene5>().downArrow(-6.72f, 1.8f);
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 50;
        }
        if (ActionDownEvent != null) ActionDownEvent();

    }
    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Keeps z at 0 whatever depth ScreenToWorldPoint returns.
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);


        if (gameObject.transform.name == "Sand")
        {
            // The snap zone is x between -7.48 and -5.99 with y above 0.66. For example, (-6.5,
            // 1.0) snaps to local (-6.353, 1.345).
            if (gameObject.transform.position.x > -7.48f)
            {
                if (gameObject.transform.position.y > 0.66f)
                {
                    if (gameObject.transform.position.x < -5.99f)
                    {
                        if (gameObject.transform.position.x < 2.15f)
                        {
                            GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                            // With this component gone, OnMouseUp no longer runs for the object,
                            // so the snapped position is not reset to Pos.
                            Destroy(gameObject.GetComponent<Drag>());
                            Destroy(gameObject.GetComponent<BoxCollider>());

                            gameObject.transform.localPosition = new Vector3(-6.353f, 1.345f, 0);

                            GameObject.Find("Scene5").GetComponent<Scene5>().SandRot();
                        }
                    }
                }
            }
        }
        if (gameObject.transform.name == "Cmnt")
        {
            if (gameObject.transform.position.x > -7.48f)
            {
                if (gameObject.transform.position.y > 0.66f)
                {
                    if (gameObject.transform.position.x < -5.99f)
                    {
                        if (gameObject.transform.position.x < 2.15f)
                        {
                            GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                            Destroy(gameObject.GetComponent<Drag>());
                            Destroy(gameObject.GetComponent<BoxCollider>());

                            gameObject.transform.localPosition = new Vector3(-6.353f, 1.345f, 0);

                             GameObject.Find("Scene5").GetComponent<Scene5>().CmntRot();
                        }
                    }
                }
            }
        }
        if (ActionMoveEvent != null) ActionMoveEvent();
    }
    /// <summary>
    /// On release it resets only an object that is still draggable, which means one that was not
    /// snapped.
    /// </summary>
    void OnMouseUp()
    {
        Cursor.visible = true;



        if (gameObject.transform.name == "Sand")
        {
            GameObject.Find("Scene5").GetComponent<Scene5>().downArrow(-8.326f, -0.51f);
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = Sort;
            gameObject.transform.localPosition = Pos;
        }
        if (gameObject.transform.name == "Cmnt")
        {
            GameObject.Find("Scene5").GetComponent<Scene5>().downArrow(-8.326f, -0.51f);
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = Sort;
            gameObject.transform.localPosition = Pos;
        }


        if (ActionUpEvent != null) ActionUpEvent();

    }
}
