/*
 * Works like a select-once button that notifies no script. A click while rollsBool is set shows
 * spriteOverNombre, sets clickedBool and turns rollover off, and while clicable is set it plays
 * the shared click sound. Start must run before mouse events to look up the sound objects and the
 * sprite. resetClick turns rollover back on and restores spriteOutNombre, while changeGraficaTrue
 * applies the selected look and turns rollover off without a click.
 */
using System;

[Serializable]
public class ClickSimplePants : UnityEngine.MonoBehaviour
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
    public UnityEngine.GameObject hover_snd;
    public System.Double BtNumber;
    public UnityEngine.GameObject click_snd;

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
                sprite.spriteId = sprite.GetSpriteIdByName(spriteClickedNombre);
            }
            else
            {
                sprite.spriteId = sprite.GetSpriteIdByName(spriteOutNombre);
            }
        }
    }

    /// <summary>
    /// clicable stays set after a click, so each later click still plays click_snd even though the
    /// frame no longer changes.
    /// </summary>
    public virtual void OnMouseDown()
    {
        if (rollsBool)
        {
            sprite.spriteId = sprite.GetSpriteIdByName(spriteOverNombre);
            clickedBool = true;
            rollsBool = false;
        }
        if (clicable)
        {
            ((UnityEngine.AudioSource)click_snd.GetComponent(typeof(UnityEngine.AudioSource))).Play();
        }
    }

    /// <summary>
    /// Because a click clears rollsBool, a selected button plays no hover sound and keeps its
    /// frame.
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
    /// With rollover off after a click, the frame stays spriteOverNombre until resetClick or
    /// changeGraficaTrue.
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

    /// <summary>
    /// Clears rollsBool just as a click does, so a later activateButt turns hover back on even for
    /// a selected button.
    /// </summary>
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

    public virtual void changeGraficaFalse()
    {
        sprite = (tk2dSprite)GetComponent("tk2dSprite");
        sprite.spriteId = sprite.GetSpriteIdByName(spriteOutNombre);
        clickedBool = false;
    }

    /// <summary>
    /// The selected look uses spriteClickedNombre, and rollover is turned off to match a real
    /// click.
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
    /// Turns rollover back on first, then clears the toggle and restores spriteOutNombre; clicable
    /// keeps its value.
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
