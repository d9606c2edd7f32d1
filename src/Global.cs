using UnityEngine;

public static class Global
{
    // Makes a texture of the image bytes of the TextAsset at that Resources path.
    public static Texture2D TextAssetToTexture(string path)
    {
        TextAsset asset = Resources.Load(path) as TextAsset;
        Texture2D texture = new Texture2D(2, 2);
        texture.LoadImage(asset.bytes);
        return texture;
    }

    public static void SetLogo(UITexture logo)
    {
        logo.mainTexture = TextAssetToTexture("login/Logo");
    }
}
