/*
 * Plays the same named Animator state on every object in the array held by AnimationObjects on the
 * Canvas object. Start keeps a reference to that array, so later edits to its elements still take
 * effect.
 */
using UnityEngine;

public class ButtonClick2 : MonoBehaviour {

    private GameObject[] objs;
    
	// Use this for initialization
	void Start () {
		GameObject obj = GameObject.Find("Canvas");
		AnimationObjects script = obj.GetComponent<AnimationObjects>();
		objs = script.objs;
	}
	
	// Update is called once per frame
	void Update () {

	}

    public void attack()
    {
        play("Attack");
    }

    public void skill()
    {
        play("Skill");
    }

	public void dead1()
	{
		play("Dead1");
	}

	public void dead2()
	{
		play("Dead2");
	}

	public void move()
    {
        play("Move");
    }


    private void play(string name)
    {
        // Objects are played in array order, and each one needs an Animator of its own.
        foreach (GameObject hero in objs)
		{
			Animator animator = hero.GetComponent<Animator>();
			animator.Play(name);
		}
    }
}
