/*
 * Animates the drink liquid. Its texture scrolls sideways without end, and it rises with the
 * pouring sound until it reaches -2.81, where IsPoured turns true for IceGravityChanger. After
 * that, contact with the glass collider lowers it 0.03 per frame with the drinking sound. Below
 * -6.36 the edge collider switches off and the refresh button appears. Below -7.8 it keeps sinking
 * silently.
 */
using UnityEngine;

public class OffsetScroller : MonoBehaviour {

    Vector2 savedOffset;
    float x;
    float scrollSpeed = 0.05f;
    BoxCollider2D glassCollider;
    bool isPoured;
    EdgeCollider2D edgeCollider;

    public GameObject glass;
    public GameObject refreshButton;

    public bool IsPoured
    {
        get { return isPoured; }
        set { isPoured = value; }
    }

	// Use this for initialization
	void Start () {
        edgeCollider = GetComponent<EdgeCollider2D>();
        edgeCollider.enabled = false;
        savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex");
        glassCollider = glass.GetComponent<BoxCollider2D>();
        // The liquid always starts at -8.1, below the -7.8 mark, so each level begins empty and
        // fills.
        transform.position = new Vector3(transform.position.x, -8.1f, transform.position.z);
    }
	
	// Update is called once per frame
	void Update () {

        // The offset x cycles from 0 to 1 every 20 seconds at 0.05 per second, and y keeps the
        // material's current value.
        x = Mathf.Repeat(Time.timeSinceLevelLoad * scrollSpeed, 1);
        savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex");
        Vector2 offset = new Vector2(x, savedOffset.y);
        GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", offset);

        if (isPoured)
        {
            if(transform.position.y < -6.36f)
            {
                edgeCollider.enabled = false;
                refreshButton.SetActive(true);
            }
            else
            {
                edgeCollider.enabled = true;
            }
            if (GetComponent<BoxCollider2D>().IsTouching(glassCollider) || transform.position.y < -7.8f)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y - 0.03f, transform.position.z);
                if(transform.position.y > -7.8f)
                {
                    GetComponent<AudioController>().PlayDrink();
                }
            }
        }
        else
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + 0.02f, transform.position.z);
            GetComponent<AudioController>().PlayPouring();
            if (transform.position.y >= -2.81f)
            {
                isPoured = true;
            }
        }
    }
}
