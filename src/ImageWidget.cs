using UnityEngine;


[System.Serializable]
public class TextureInfo
{
    public Texture texture;
    public bool bIsTransparent = false;
    public float Width;
    public float Height;
}

/// <summary>
/// Shows a built-in or imported texture on a plane, with tiling and offset. The parent transform
/// sets the plane size.
/// </summary>
public class ImageWidget : MonoBehaviour 
{
    //If we use a built in texture, it has attached info - so we can work out if/how we need to scale it
    public bool bImportedImage = false;
    public TextureInfo[] AvailableTextureInfo;

    public bool bTransparentMat = true;
    public string ImportFilePath = string.Empty;
    public string SelectedTextureName = string.Empty;

    public float TileX = 1.0f;
    public float TileY = 1.0f;
    public float OffsetX = 0.0f;
    public float OffsetY = 0.0f;

    //Used to scale
    Transform _parent = null;

    Material GetMaterial()
    {
        return GetComponent<Renderer>().material;
    }
    void Start () 
    {
        // The parent is cached before Init, because ScalePlane resizes it.
        _parent = base.gameObject.transform.parent;
        Init();
    }

    public void Init(bool bScalePlane = false)
    {
        if(bImportedImage == false)
        {
            //Load default texture
            if(SelectedTextureName == string.Empty)
            {
                // With no saved name the first built-in texture is used, so AvailableTextureInfo
                // must not be empty.
                SetTexture(0);
            }
            else
            {
                SetTexture(SelectedTextureName);
            }
        }
        else
        {
            ImportTexture(ImportFilePath, bScalePlane);
        }
        
        //Set tiling and scaling
        GetMaterial().mainTextureScale = new Vector2(TileX, TileY);
        GetMaterial().mainTextureOffset = new Vector2(OffsetX,OffsetY);
    }

    void ScalePlane(Texture tex, TextureInfo AssumedSize)
    {
        //Set the size of our plane to match the current texture.
        //IMPORTANT the scaling used to draw the plane needs to be retained since parent objects can have a scaling effect also
        float newPlaneWidth = 0.0f;
        float newPlaneHeight = 0.0f;
    // Imported images have no size info. They use pixels / 1000, so 1920x1080 becomes 1.92 x 1.08.
    if(AssumedSize == null)
    {
        newPlaneHeight = ((float)tex.height) / 1000;
        newPlaneWidth = ((float)tex.width) / 1000;
    }
    else
    {
        newPlaneWidth = AssumedSize.Width;
        newPlaneHeight = AssumedSize.Height;
    }

    //Retain scale in X since the plane covers X and Z
    float scale = _parent.transform.localScale.x;

    _parent.transform.localScale = new Vector3(newPlaneWidth, newPlaneHeight, 1);

    Scale.ScaleWidget(_parent.gameObject, scale);
    }

    public void ImportTexture(string filePath, bool bScalePlane)
    {
        Texture2D texture = ImageFileHelper.ImportTexture(filePath);

        // If the import fails, the current texture and size stay as they were.
        if(texture == null)
        {
            return;
        }

        SetTexture(texture, bTransparentMat);

        if(bScalePlane)
        {
            ScalePlane(texture, null);
        }
    }

    void SetTexture(Texture tex, bool bTransparent)
    {
        GetMaterial().mainTexture = tex;

        //Swap out shader. Originally used same shader but with transparencies enable etc in the material
        //but unity kept overriding with the material with the keyword shader to 'Transparency/Cutout/Diffuse'
        Shader newShader;

        // Shader.Find needs these shaders present in the build. Otherwise it returns null.
        if (bTransparent)
        {
           newShader = Shader.Find("Unlit/Transparent");
        }
        else
        {
            newShader = Shader.Find("Unlit/Texture");
        }

        GetMaterial().shader = newShader;
    }

    public void SetTexture(int index)
    {
        TextureInfo info = AvailableTextureInfo[index];  
        Texture tex = info.texture;

        // The name is stored so that a saved layout can find the same texture again by name.
        SelectedTextureName = tex.name;
        SetTexture(tex, info.bIsTransparent);
        ScalePlane(tex, info);
    }

    public void SetTexture(string name)
    {
        // If no name matches, nothing changes.
        for(int i=0;i<AvailableTextureInfo.Length;i++)
        {
            TextureInfo info = AvailableTextureInfo[i];
            Texture tex = info.texture; 

            if(name == tex.name)
            {
                SetTexture(tex, info.bIsTransparent);
                ScalePlane(tex, info);
                return;
            }        
        }
    }

   

}
