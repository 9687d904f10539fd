/*
 * Draws a LineRenderer beam from this object toward a chosen target and grows it over frames.
 * Start detaches the object from its parent, so its local and world positions match; the mixed use
 * of localPosition below depends on that. Update picks the end point for the current target, and
 * LaserDraw extends the line toward it.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

    LineRenderer linerenderer;
    private float counter;
    private float dist;
    public enum Target
    {
        Eltaro,
        XEltaro,
        PlusDistance,
        None
    }
    public Target target;

    public GameObject origin;
    public GameObject destinationEltaro;
    private Vector3 destinationDynamic;
    public float destinationXDynamic;
    public float lineDrawSpeed;

    private Vector3 pointA;
    private Vector3 pointB;

    public float laserSize;
    // Use this for initialization
    void Start()
    {
        destinationEltaro = GameObject.Find("ELTARO");
        origin = this.gameObject;
        linerenderer = GetComponent<LineRenderer>();
        linerenderer.SetPosition(0, origin.transform.position);
        linerenderer.SetWidth(laserSize, laserSize);
        origin.transform.parent = null;
    }

    // Update is called once per frame
    void Update()
    {
        switch (target)
        {
            case Target.PlusDistance:
          
                // The end point lies destinationXDynamic units left of the origin, level with it.
                destinationDynamic = new Vector3(origin.transform.localPosition.x - destinationXDynamic, origin.transform.localPosition.y, origin.transform.localPosition.z);

                dist = Vector3.Distance(origin.transform.position, destinationDynamic);
                pointB = destinationDynamic;
                break;
            case Target.Eltaro:
                dist = Vector3.Distance(origin.transform.position, destinationEltaro.transform.position);
                pointB = destinationEltaro.transform.position;
                break;
            case Target.XEltaro:
                // Draws a horizontal line from the origin to 2 units left of ELTARO's local x.
                destinationDynamic = new Vector3(destinationEltaro.transform.localPosition.x - 2f, origin.transform.localPosition.y, origin.transform.localPosition.z);
                dist = Vector3.Distance(origin.transform.position, destinationDynamic);
                pointB = destinationDynamic;
                break;
            
            default:
                // Distance to itself is zero, and pointB keeps its previous value.
                dist = Vector3.Distance(origin.transform.position, transform.localPosition);
                break;
        }
		
		LaserDraw();
        
    }
    void LaserDraw()
    {
        // Counts frames, not time. Lerp clamps counter to 1, so the line reaches full length after
        // 10 × lineDrawSpeed frames (20 frames for 2). counter is never reset, so later target
        // changes show at once.
        counter += (.1f / lineDrawSpeed);

        float x = Mathf.Lerp(0, dist, counter);

        Vector3 pointA = origin.transform.position;

        // If pointB equals the origin, Normalize yields zero and the end stays at the origin.
        Vector3 pointAlongLine = x * Vector3.Normalize(pointB - pointA) + pointA;

        linerenderer.SetPosition(1, pointAlongLine);
        linerenderer.SetPosition(0, new Vector3(origin.transform.localPosition.x, origin.transform.localPosition.y, origin.transform.localPosition.z)); 
    }
}
