/*
 * Stops the cart at this trigger only when the train enters and CarController says it needs to
 * stop.
 */
using UnityEngine;

public class Outlet : MonoBehaviour
{

   void OnTriggerEnter(Collider collider){
       if(collider.transform.name == "train_2_01" && CarController._CarController.NeedToStop){
           CarController._CarController.CartStop();
       }
   }
}
