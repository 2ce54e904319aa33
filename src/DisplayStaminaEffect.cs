using UnityEngine;

//Note: Client 20.1.2016 CANCELLED this idea: stat panel shouldn't convey the feeling that they are off, just get tired!

public class DisplayStaminaEffect : MonoBehaviour 
{
  void Start () 
  {
  }
  
  void Update () 
  {
  }
}
