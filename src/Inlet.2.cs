/*
 * Stops the cart when the object named "train_2_01" enters this trigger.
 */
using UnityEngine;

public class Inlet : MonoBehaviour {

   void OnTriggerEnter(Collider collider){
      if(collider.transform.name == "train_2_01"){
           CarController._CarController.CartStop();
       }
   }
}
