/*
 * Holds a texture, a shader and a UIGeometry buffer, and copies that buffer's vertices, UVs and
 * colors into NGUI's fill lists whenever the widget is filled. The shader is looked up by name on
 * first read, and the geometry is emptied when the component is disabled.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Parent class for UILabel.
/// </summary>
public class UILabelBaseInputHelper : UIWidget 
{
    [System.NonSerialized]
    private Shader mShader;

    [System.NonSerialized]
    private Texture mTexture;

    [System.NonSerialized]
    public UIGeometry Geometry = new UIGeometry();

    public UILabelBaseInputHelper()
    {
    }

	#region Implementation

    override public Texture mainTexture
    {
        get
        {
            return mTexture;
        }
        set
        {
            // Only a real change calls MarkAsChanged, so reassigning the same texture does not
            // force a redraw.
            if (mTexture != value)
            {
                mTexture = value;
                MarkAsChanged();
            }
        }
    }

    override public Shader shader
    {
        get
        {
            if (mShader == null)
            {
                // The lookup runs on first read and the result is cached.
                mShader = Shader.Find("Unlit/Transparent Colored");
            }

            return mShader;
        }
    }

    #endregion // Implementation

	#region legacy
    
    protected override void OnDisable()
    {
        base.OnDisable();
        // Emptying the geometry here makes OnFill add nothing until new geometry is built.
        Geometry.Clear();
    }

    public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
		// When the geometry is empty, the caller's lists stay as they are.
		if (Geometry.verts.size == 0)
		{
			return;
		}

        verts.AddRange(Geometry.verts);
        uvs.AddRange(Geometry.uvs);
        cols.AddRange(Geometry.cols);
	}

	#endregion
}
