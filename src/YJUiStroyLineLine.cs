/*
 * A connector segment of the story-line chart, tagged with a predecessor's event ID; it sits
 * behind its siblings until Unlock swaps in the lit sprite and brings it in front.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiStroyLineLine : MonoBehaviour
{

    public Sprite normalSprite;
    public Sprite lightSprite;

    public Image lineImg;
    
    private int eventID;

    public void Init()
    {
        lineImg.rectTransform.SetAsFirstSibling();
    }

    public void UpdateUi()
    {
    }

    public void SetData( int _eventID )
    {
        eventID = _eventID;
    }

    public void SetWidth( float _width)
    {
        // Keeps the current height.
        lineImg.rectTransform.sizeDelta = new Vector2(_width, lineImg.rectTransform.rect.height);
    }

    public void SetHeight(float _height)
    {
        // Keeps the current width.
        lineImg.rectTransform.sizeDelta = new Vector2( lineImg.rectTransform.rect.width, _height);
    }


    public int GetEventID()
    {
        return eventID;
    }

    public void Unlock()
    {
        lineImg.sprite = lightSprite;
        lineImg.rectTransform.SetAsLastSibling();
    }
}
