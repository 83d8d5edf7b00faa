/*
 * Drives a sprite button with an optional toggle look. When rollsBool is set, each click flips
 * clickedBool, and the tk2dSprite frame is picked from four named sprites by hover and toggle
 * state. When clicable is set, a click plays the shared click sound and sends funcionCalled, with
 * the button's object name, to the object named nomParent. Start must run before any mouse event,
 * because it looks up that object, both sound objects and the sprite. activateButt and
 * deactivateButt switch both behaviours at once, while changeGraficaFalse, changeGraficaTrue and
 * resetClick set the toggle from outside.
 */
using System;

[Serializable]
public class ClickSimple : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Found by the name in nomParent during Start, and it receives the SendMessage call on each
    /// click.
    /// </summary>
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
        // The starting frame is spriteClickedNombre when the toggle starts set and spriteOutNombre
        // otherwise; with rollsBool off the sprite keeps whatever frame it already has.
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
    /// The toggle flips before any message is sent, and the new frame is the not-hovered one
    /// (spriteOutClickedNombre or spriteOutNombre) even though the pointer is still over the
    /// button.
    /// </summary>
    public virtual void OnMouseDown()
    {
        if (rollsBool)
        {
            if (clickedBool)
            {
                sprite.spriteId = sprite.GetSpriteIdByName(spriteOutNombre);
                clickedBool = false;
            }
            else
            {
                clickedBool = true;
                sprite.spriteId = sprite.GetSpriteIdByName(spriteOutClickedNombre);
            }
        }
        if (clicable)
        {
            ((UnityEngine.AudioSource)click_snd.GetComponent(typeof(UnityEngine.AudioSource))).Play();
            // Calls the method named funcionCalled on every script of MenuObj and passes this
            // object's name, so one handler can tell which button was pressed.
            MenuObj.SendMessage(funcionCalled, gameObject.name);
        }
    }

    /// <summary>
    /// Hover sound and hover frame apply only while rollsBool is set, so a deactivated button stays
    /// silent and unchanged.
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
    /// Fetches the sprite again so this works even if it runs before Start has assigned sprite.
    /// </summary>
    public virtual void changeGraficaFalse()
    {
        sprite = (tk2dSprite)GetComponent("tk2dSprite");
        sprite.spriteId = sprite.GetSpriteIdByName(spriteOutNombre);
        clickedBool = false;
    }

    public virtual void changeGraficaTrue()
    {
        sprite = (tk2dSprite)GetComponent("tk2dSprite");
        sprite.spriteId = sprite.GetSpriteIdByName(spriteOutClickedNombre);
        clickedBool = true;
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
    /// Clears only the toggle; rollsBool and clicable keep their values.
    /// </summary>
    public virtual void resetClick()
    {
        changeGraficaFalse();
    }

    public virtual void Main()
    {
    }
}
