using UnityEngine;
using UnityEngine.UI;
public class TouchInput : MonoBehaviour
{
    private Vector2 previous; 
    private Vector2 current; 
    private float touchDelta;
    public float comfort;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame

    void Update()
    {
        // Only single-finger input is read; with two or more touches, Began and Ended are ignored.
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                this.previous = Input.GetTouch(0).position;
            }
            if (touch.phase == TouchPhase.Ended)
            {
                this.current = Input.GetTouch(0).position;
                bool horizontal = Mathf.Abs(this.current.x - this.previous.x) > Mathf.Abs(this.current.y - this.previous.y);
                // The swipe's move along its dominant axis, so the sign is its direction there.
                this.touchDelta = horizontal ? this.current.x - this.previous.x : this.current.y - this.previous.y;
                
                // Moves shorter than comfort, in pixels, are treated as a tap.
                if (Mathf.Abs(this.touchDelta) > this.comfort) //This if is optionnal but allow to be sure it's an swipe
                {
                    if (this.touchDelta > 0)
                    {
                        // The dominant axis decides horizontal versus vertical; the sign above, the label.
                        if (horizontal)      // for the left swipe or the right swipe
                        {
                            Debug.Log("left");
                        }
                        else
                        {
                            Debug.Log("bottom");
                        }
                    }
                    else
                    {
                        if (horizontal)       // for the left swipe or the right swipe
                        {
                            Debug.Log("right");
                        }
                        else
                        {
                            Debug.Log("top");
                        }
                    }
                }
                else
                {
                    Debug.Log("1 touch");
                }

            }
        }
    }
}
