using UnityEngine;
using UnityEngine.UI;

public class CheckWaterAvailability : MonoBehaviour 
{
  public Text displaytext;
  public CollectWaterHandler waterSource;
  public Color waterAvailableColor;//match to water display color
  public Color waterNotAvailableColor;//match to water display color

  // Update is called once per frame
  void Update () 
  {
    // Checked every frame, so the text color follows the water source without any event.
    if(waterSource.GetCanBeCrafted() == true)
    {
      displaytext.color = waterAvailableColor;      
    }
    else
    {
      displaytext.color = waterNotAvailableColor;
    }
  }
}
