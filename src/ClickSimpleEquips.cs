/*
 * Drives a select-once button. A click while rollsBool is set shows spriteOverNombre, marks the
 * button clicked and turns rollover off, so hover and exit stop changing the frame. While clicable
 * is set, each click also plays the shared click sound and calls clickSelect on the
 * SelecEquipGestor of the object named nomParent, passing this object's name. Start must run first
 * to look up that object, the sound objects and the sprite. resetClick restores the selectable
 * look, and changeGraficaTrue applies the selected look without a click.
 */
using System;

[Serializable]
public class ClickSimpleEquips : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject MenuObj;
    public string nomParent;
    public string funcionCalled;
    public string spriteOverNombre;
    public string spriteOutNombre;
    public string spriteClickedNombre;
    public string spriteOutClickedNombre;
    public bool rollsBool;
    public bool clicable;
    public bool clickedBool;
    public tk2dSprite sprite;
    public UnityEngine.GameObject clickSound;
    public System.Double BtNumber;
    public UnityEngine.GameObject click_snd;
    public UnityEngine.GameObject hover_snd;

    public virtual void Start()
    {
        MenuObj = UnityEngine.GameObject.Find(nomParent);
        click_snd = UnityEngine.GameObject.Find("click_snd");
        hover_snd = UnityEngine.GameObject.Find("hover_snd");
        sprite = (tk2dSprite)GetComponent("tk2dSprite");
        if (rollsBool)
        {
            if (clickedBool)
            {
                // When the toggle starts set, Start shows spriteClickedNombre but leaves rollsBool
                // on, unlike changeGraficaTrue.
                sprite.spriteId = sprite.GetSpriteIdByName(spriteClickedNombre);
            }
            else
            {
                sprite.spriteId = sprite.GetSpriteIdByName(spriteOutNombre);
            }
        }
    }

    /// <summary>
    /// After rollsBool is cleared here, later clicks skip the frame change. clicable is left
    /// unchanged, so each later click still plays the sound and calls clickSelect again.
    /// </summary>
    public virtual void OnMouseDown()
    {
        if (rollsBool)
        {
            sprite.spriteId = sprite.GetSpriteIdByName(spriteOverNombre);
            clickedBool = true;
            rollsBool = false;
        }
        // MenuObj must carry a SelecEquipGestor, because the GetComponent result is used without a
        // check. The value passed is the GameObject's name, not BtNumber.
        if (clicable)
        {
            ((UnityEngine.AudioSource)click_snd.GetComponent(typeof(UnityEngine.AudioSource))).Play();
            ((SelecEquipGestor)MenuObj.GetComponent(typeof(SelecEquipGestor))).clickSelect(gameObject.name);
        }
    }

    /// <summary>
    /// After a click rollsBool is false, so hovering a selected button plays no hover_snd and keeps
    /// its frame.
    /// </summary>
    public virtual void OnMouseEnter()
    {
        if (rollsBool)
        {
            ((UnityEngine.AudioSource)hover_snd.GetComponent(typeof(UnityEngine.AudioSource))).Play();
            if (clickedBool)
            {
                sprite.spriteId = sprite.GetSpriteIdByName(spriteClickedNombre);
            }
            else
            {
                sprite.spriteId = sprite.GetSpriteIdByName(spriteOverNombre);
            }
        }
    }

    /// <summary>
    /// Only while rollover is on; right after a click the frame stays spriteOverNombre until
    /// resetClick or changeGraficaTrue.
    /// </summary>
    public virtual void OnMouseExit()
    {
        if (rollsBool)
        {
            if (clickedBool)
            {
                sprite.spriteId = sprite.GetSpriteIdByName(spriteOutClickedNombre);
            }
            else
            {
                sprite.spriteId = sprite.GetSpriteIdByName(spriteOutNombre);
            }
        }
    }

    public virtual void deactivateButt()
    {
        rollsBool = false;
        clicable = false;
    }

    public virtual void activateButt()
    {
        rollsBool = true;
        clicable = true;
    }

    /// <summary>
    /// The cleared state shows spriteOutNombre, matching ClickSimple.
    /// </summary>
    public virtual void changeGraficaFalse()
    {
        sprite = (tk2dSprite)GetComponent("tk2dSprite");
        sprite.spriteId = sprite.GetSpriteIdByName(spriteOutNombre);
        clickedBool = false;
    }

    /// <summary>
    /// Reaches the same state as a click, but shows spriteClickedNombre instead of spriteOverNombre
    /// and plays no sound and sends no notification.
    /// </summary>
    public virtual void changeGraficaTrue()
    {
        sprite = (tk2dSprite)GetComponent("tk2dSprite");
        sprite.spriteId = sprite.GetSpriteIdByName(spriteClickedNombre);
        clickedBool = true;
        rollsBool = false;
    }

    public virtual void setNumber(System.Double num)
    {
        BtNumber = num;
    }

    public virtual System.Double getNumber()
    {
        return BtNumber;
    }

    public virtual void setState(bool estat)
    {
    }

    /// <summary>
    /// Turns rollover back on, which a click or changeGraficaTrue had turned off, then clears the
    /// toggle; clicable is not touched.
    /// </summary>
    public virtual void resetClick()
    {
        rollsBool = true;
        changeGraficaFalse();
    }

    public virtual void Main()
    {
    }
}
