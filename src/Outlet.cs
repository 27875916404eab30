/*
 * Stops the cart when an object named train_2_01 enters this trigger and CarController reports
 * NeedToStop.
 */
using UnityEngine;

public class Outlet : MonoBehaviour {

	void OnTriggerEnter (Collider collider) {

        if(collider.transform.name == "train_2_01" && CarController._CarController.NeedToStop) {

            CarController._CarController.CartStop();
        }

    }
}
