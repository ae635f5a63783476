/*
 * Changes the opponent player's texture for a configured body part, or resets that part when only
 * the part is given; Revert resets the opponent's head. Part and TextureName come from
 * Player.GetMyConfig, and the texture is loaded from SkillTexture/ plus its name.
 */
using UnityEngine;
using Pk2Proto;


public class MChangePlayerModleTexture : MechanismBase
{
    private string TexturePath = "SkillTexture/";

    public MChangePlayerModleTexture() : base()
    {

    }

    protected override void Apply()
    {
        base.Apply();

        string part = Player.GetMyConfig<string>("Part");
        string texture = Player.GetMyConfig<string>("TextureName");
        // The mechanism is marked over at once, so it finishes within this Apply.
        this.IsOver = true;
        if (!string.IsNullOrEmpty(part) && string.IsNullOrEmpty(texture))
        {
            EntityGenerator.Instance.OppPlayerHeadReset(part);
            return;
        }

        // Both values set falls through to the texture load; an empty part returns here, and a
        // part without a texture was handled above.
        if (string.IsNullOrEmpty(part) || string.IsNullOrEmpty(texture))
        {
            return;
        }

        string texturePathZipped = this.TexturePath + texture;
        Texture assetTexture = ResourceManager.Instance.Load<Texture>(texturePathZipped);
        // If the load returns null, no texture change is made.
        if (assetTexture != null && part != null)
        {
            EntityGenerator.Instance.OppPlayerChangeTexture(part, assetTexture);
        }

    }

    public override void Revert()
    {
        base.Revert();
        EntityGenerator.Instance.OppPlayerHeadReset();
        this.IsOver = false;
    }
}
