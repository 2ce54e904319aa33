using UnityEngine;
using UnityEngine.UI;

//Note: Client 20.1.2016 CANCELLED this idea: stat panel shouldn't convey the feeling that they are off, just get tired!
public class AlertWhenZero : MonoBehaviour 
{
public Color defaultTextColor;

  void Start () 
  {
  }
  
  void Update () 
  {
  }
}
