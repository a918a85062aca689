/*
 * A press-and-hold UI control that ramps input toward 1 while pressed and back toward 0 when
 * released, clamped to 0–1.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[AddComponentMenu("RCC/UI/RCC UI Controller")]
public class RCCUIController: MonoBehaviour, IPointerDownHandler,   IPointerUpHandler  {

    public float input;
    private bool pressing;
    public float sensitivity = 3f;

    public void OnPointerDown (PointerEventData eventData){
        pressing = true;
    }

    public void OnPointerUp (PointerEventData eventData) {
        pressing = false;
    }

    void Update () {

        if (pressing){
            // With a sensitivity of 3, input goes from 0 to full in about a third of a second.
            input += (Time.deltaTime * sensitivity);
        }else{
            input -= (Time.deltaTime * sensitivity);
        }

        if (input < 0) input = 0;
        if (input > 1) input = 1;
    }

}
