using UnityEngine;
using UnityEngine.UI;

public class TextFocusEffect : MonoBehaviour
{
    public Text text;
    float len;
    private float from = 1;
    private float target = 0.5f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Alpha ping-pongs between 1 and 0.5. Lerp's t reaches 1 after one second, so each leg
        // lasts about a second, and the 0.51 and 0.99 thresholds flip direction just before each
        // end.
        len += Time.deltaTime;
        float value = Mathf.Lerp(from, target, len);
        if(value <= 0.51f)
        {
            target = 1;
            from = 0.5f;
            len = 0;

        }else if (value >= 0.99f)
        {
            target = 0.5f;
            from = 1;
            len = 0;
        }
        text.color = new Color(text.color.r, text.color.g, text.color.b, value);
    }
}
