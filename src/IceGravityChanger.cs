/*
 * Drives an ice cube from the drink's pour state, which it reads from OffsetScroller every frame.
 * The cube starts at a random spot and tilt under normal gravity. After pouring it floats,
 * re-rolling a near-zero gravity scale (sometimes negative). It falls at half gravity once its
 * circle touches the drink's box or the drink drops below -6.36.
 */
using UnityEngine;

public class IceGravityChanger : MonoBehaviour {

    Rigidbody2D rb2d;
    BoxCollider2D boxCollider;

    public GameObject drink;

    int timer;
    bool isOver;

    bool isPoured;

	// Use this for initialization
	void Start () {
        isOver = false;
        boxCollider = drink.GetComponent<BoxCollider2D>();
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.gravityScale = 1f;
        transform.position = new Vector3(Random.Range(-2,2), Random.Range(-2,0), -1f);
        transform.Rotate(new Vector3(0, 0, Random.Range(0f, 45f)));
    }
	
	// Update is called once per frame
	void Update () {

        isPoured = drink.GetComponent<OffsetScroller>().IsPoured;

        if (isPoured)
        {
            if (isOver || drink.transform.position.y < -6.36f)
            {
                rb2d.gravityScale = 0.5f;
            }
            else
            {
                if (boxCollider.IsTouching(GetComponent<CircleCollider2D>()))
                {
                    // isOver is never cleared, so once contact happens the cube keeps the
                    // half-gravity fall.
                    isOver = true;
                }

                if (Time.timeSinceLevelLoad > timer)
                {
                    rb2d.gravityScale = Random.Range(-0.05f, 0.04f);
                    // timer becomes the next whole second, so 3.4 s gives 4, and the scale changes
                    // at most once per second.
                    timer = Mathf.FloorToInt(Time.timeSinceLevelLoad) + 1;
                }
            }
        }

        

        
    }
}
