// Stand-in for the NGUI widgets that the menu scripts require: empty components. The start and the
// tests deliver NGUI's OnClick, OnPress and OnValueChange with GameObject.SendMessage.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
}
