using UnityEngine;

/// <summary>
/// Target marker: while enabled, draws its texture over the object's point on screen.
/// </summary>
[System.Serializable]
public class TextureOnObjects : MonoBehaviour
{
    public Texture texture;

    void OnGUI()
    {
        Vector3 point = Camera.main.WorldToScreenPoint(transform.position);
        // Screen y grows upward and GUI y downward.
        GUI.DrawTexture(new Rect(point.x - texture.width / 2, Screen.height - point.y - texture.height / 2, texture.width, texture.height), texture);
    }
}
