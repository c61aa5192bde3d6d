/*
 * Renders a camera into an off-screen texture at screen size, copies it into a new Texture2D,
 * saves it as a PNG under the persistent data path and shows it in a UI Image or UITexture.
 * Capture must run before either WriteCapture overload, which does nothing while no render texture
 * exists. A static flag makes only the first Awake clear the .png files there and optionally write
 * an icon. Only the newest render texture and capture texture are kept; older ones are destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class CaptureCam : MonoBehaviour {
    /// <summary>
    /// Each Awake overwrites this, so the last instance awakened wins.
    /// </summary>
    public static CaptureCam Instance = null;
    public Camera cameraComponent;
    RenderTexture rt;
    int captureWidth;
    int captureHeight;
    public bool debugFollow;

    /// <summary>
    /// Texture from the previous WriteCapture, kept so the next call can destroy it.
    /// </summary>
    Texture2D pola;
    
    const float polaroidScale = .33f;
    protected static bool hasInit = false;
    public bool isUseIcon = false;
    public Texture2D iconTexture;

    void Awake()
    {
        Instance = this;
        if(!hasInit)
        {
            hasInit = true;
            // Runs before the icon is written, so the new Icon.png survives this sweep.
            deleteImage(Application.persistentDataPath);
            if(isUseIcon)
            {
                initImageIcon();
            }
            
        }
    }

    void initImageIcon()
    {
        byte[] bytes = iconTexture.EncodeToPNG();
        string path = Path.Combine(Application.persistentDataPath, "Icon.png");
        print("CaptureCam.WriteCapture:" + "Icon.png" + " path:" + path);
        File.WriteAllBytes(path, bytes);
       
        iconTexture.Apply();
    }

    void deleteImage(string srcFolder)
    {
        DirectoryInfo dir = new DirectoryInfo(srcFolder);
        // GetFiles() without arguments lists only this folder's own files, not subfolders.
        FileInfo[] file = dir.GetFiles();
        foreach(FileInfo f in file)
        {
            if(f.Extension ==".png")
            {
                f.Delete();
            }
        }
    }

    public void Capture()
    {
        
        captureWidth = Screen.width;
        captureHeight = Screen.height;
        // A new render texture is made on every call; the previous one is released first.
        if (rt != null)
        {
            Destroy(rt);
        }
        // 24-bit depth buffer so depth testing works in the off-screen render.
        rt = new RenderTexture(captureWidth, captureHeight, 24);
        cameraComponent.targetTexture = rt;
        // Render draws one frame into rt immediately; the target is then cleared so the camera
        // draws to the screen again.
        cameraComponent.Render();
        cameraComponent.targetTexture = null;
    }

    public void WriteCapture(string fileName,Image polaroidRenderer)
    {
        if (rt != null)
        {
            Texture2D t2d = new Texture2D(captureWidth, captureHeight, TextureFormat.RGB24, false);
            // The texture shown for the last capture gives way to this one.
            if (pola != null)
            {
                Destroy(pola);
            }
            pola = t2d;
            // ReadPixels copies from the active render texture, so rt has to be made active first.
            RenderTexture.active = rt;

            t2d.ReadPixels(new Rect(0, 0, captureWidth, captureHeight), 0, 0);


            cameraComponent.targetTexture = null;
            RenderTexture.active = null;

            byte[] bytes = t2d.EncodeToPNG();
            string path = Path.Combine(Application.persistentDataPath, fileName);


            print("CaptureCam.WriteCapture:" + fileName + " path:" + path);

            File.WriteAllBytes(path, bytes);

            t2d.Apply();

            // Pivot (0.5, 0.5) centres the sprite on its rect.
            polaroidRenderer.sprite = Sprite.Create(t2d, new Rect(0, 0, captureWidth, captureHeight), new Vector2(.5f, .5f));
        }
    }
    public void WriteCapture(string fileName, UITexture polaroidRenderer)
    {
        if (rt != null)
        {
            Texture2D t2d = new Texture2D(captureWidth, captureHeight, TextureFormat.RGB24, false);
            // The texture shown for the last capture gives way to this one.
            if (pola != null)
            {
                Destroy(pola);
            }
            pola = t2d;
            RenderTexture.active = rt;

            t2d.ReadPixels(new Rect(0, 0, captureWidth, captureHeight), 0, 0);


            cameraComponent.targetTexture = null;
            RenderTexture.active = null;

            byte[] bytes = t2d.EncodeToPNG();
            string path = Path.Combine(Application.persistentDataPath, fileName);


            print("CaptureCam.WriteCapture:" + fileName + " path:" + path);

            File.WriteAllBytes(path, bytes);

            t2d.Apply();
            if (polaroidRenderer)
            {
                polaroidRenderer.mainTexture = t2d;
            }
        }
    }
}
