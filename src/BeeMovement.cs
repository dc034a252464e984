using UnityEngine;

/// <summary>
/// Wanders by stepping a target point each physics step and facing along the step; the walls are at
/// ±5 in world units.
/// </summary>
public class BeeMovement : MonoBehaviour {
	
	float curTime;
	float switchDirection = 3f;//this currently allows for somewhat smooth direction chabging

	Vector2 direction;

	float x;
	float y;

	void OnEnable()
	{
		// The walk starts from the current position, so re-enabling continues from where the bee
		// is.
		direction = transform.position;
		SetDirection();
	}

	void SetDirection(){//allows for random directions for the bee
		// Each axis step is up to 0.075 units in either sign, for example 0.5 gives 0.0375.
		if (Random.value > 0.5)//randomize the range of x
			x = 0.075f * Random.value;
		else
			x = -0.075f * Random.value;

		if (Random.value > 0.5)//randomize the range of y
			y = 0.075f * Random.value;
		else
			y = -0.075f * Random.value;
	}
		
	void FixedUpdate () 
	{
		Move();
	}

	void Move()
	{
		if (curTime < switchDirection)
			curTime += 1f * Time.deltaTime;
		else
		{
			SetDirection();

			if (Random.value>0.5)//switches the time the bee moces in new direction, causing it to randomize....
				switchDirection += Random.value;
			else
				switchDirection -= Random.value;

			// Keeps the next interval at least one second, so a run of subtractions cannot drive
			// it to zero or below.
			if (switchDirection < 1)
				switchDirection = 1 + Random.value;

			curTime = 0;
		}

		// Only one wall is handled per step, and x walls take priority over y walls.
		if (transform.position.x >= 5f)//turn around if touching a border
			x = -0.05f;
		else if (transform.position.x <= -5f)
			x = 0.05f;
		else if (transform.position.y >= 5f)
			y = -0.05f;
		else if (transform.position.y <= -5f)
			y = 0.05f;

		direction += new Vector2(x, y);
		
		//rotate according to direction
		float angle = Mathf.Atan2(direction.y - transform.position.y, direction.x - transform.position.x) 
						* Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

		transform.position = direction;//set the bee's new position
	}
}
