/*
 * Scrolls textureName on one material. uvOffset grows by uvAnimationRate per second, so (1,0)
 * gives (0.5,0) after 0.5 s. It keeps growing while the Renderer is disabled; only the write is
 * skipped.
 */
using UnityEngine;

[RequireComponent (typeof(Renderer))]
public class ScrollingUVs_PDS : MonoBehaviour
{
    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);
    public string textureName = "_MainTex";
    public int materialIndex;
    
    Vector2 uvOffset = Vector2.zero;
    
    void LateUpdate()
    {
        uvOffset += (uvAnimationRate * Time.deltaTime);
        if (GetComponent<Renderer>().enabled)
        {
            GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(textureName, uvOffset);
        }
    }
}
