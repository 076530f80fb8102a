using UnityEngine;

public class MouseControll : MonoBehaviour
{
    public float horizontalSpeed = 2.0f;
    public float verticalSpeed = 2.0f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // 鼠標左右控制左右移動
        float h = horizontalSpeed * Input.GetAxis("Mouse X");
        float v = verticalSpeed * Input.GetAxis("Mouse Y");
        // Mouse Y pitches about the local X axis and Mouse X yaws about the local Y axis. The axes
        // are already per-frame deltas.
        transform.Rotate(v, h, 0);
    }
}
