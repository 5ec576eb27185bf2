using UnityEngine;

/// <summary>
/// The joystick knob. While it is held it follows the drag within 0.5 of its rest, the spot where it
/// stood when the script started, and on each frame the steered object moves up or down by the
/// knob's height above or below the rest, times Speed. On release the knob goes back to its rest
/// and the steered object stops.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class DragControl : MonoBehaviour
{
    public float Speed = 2f;

    private Vector3 rest;
    private bool held;

    // DragControl and Drag2Control steer the hook.
    protected virtual string Steered
    {
        get { return "Hook"; }
    }

    protected virtual bool Steers
    {
        get { return true; }
    }

    void Start()
    {
        rest = transform.localPosition;
    }

    void OnMouseDown()
    {
        held = true;
    }

    void OnMouseDrag()
    {
        Vector3 point = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        transform.position = new Vector3(point.x, point.y, 0);
        Vector3 pull = new Vector3(transform.localPosition.x - rest.x, transform.localPosition.y - rest.y, 0);
        if (pull.magnitude > 0.5f)
        {
            pull = pull * (0.5f / pull.magnitude);
        }
        transform.localPosition = new Vector3(rest.x + pull.x, rest.y + pull.y, transform.localPosition.z);
    }

    void Update()
    {
        if (held && Steers)
        {
            Transform steered = GameObject.Find(Steered).transform;
            steered.position = steered.position + new Vector3(0, (transform.localPosition.y - rest.y) * Speed * Time.deltaTime, 0);
        }
    }

    void OnMouseUp()
    {
        held = false;
        transform.localPosition = rest;
    }
}

// Scene4: the helicopter's hook.
public class Drag2Control : DragControl
{
}

// Scene5: the hook, only while the beam still hangs from it.
public class Drag3Control : DragControl
{
    protected override bool Steers
    {
        get { return GameManager.Instance.HookStop; }
    }
}

// Scene5: the tower section under the second helicopter.
public class Drag4Control : DragControl
{
    protected override string Steered
    {
        get { return "GroundTower"; }
    }
}
