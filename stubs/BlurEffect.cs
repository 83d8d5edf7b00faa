// Stand-in for Unity's blur image effect (Standard Assets): a camera behaviour whose enabled flag
// is all there is; nothing is drawn.
public class BlurEffect : UnityEngine.Behaviour
{
}
