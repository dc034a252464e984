using UnityEngine;

namespace Utils
{
    /// <summary>
    /// A drag item that hands each arrival at its target to Gameboard16Farm, which flips the fork
    /// between fetching and eating.
    /// </summary>
    public class GB16Element : SpawnableInventoryItem 
	{
		[SerializeField]//the main drag functionality
		Draggable draggable;
		[SerializeField]//set in inspector, the target position of the item
		Transform target;
		[SerializeField]
		float maxDistanceFromTarget;
		[SerializeField]
		AudioManager manager;
		[SerializeField]
		AudioAsset lockSound;
		[SerializeField]
		Gameboard16Farm gb16Farm;
		[SerializeField]
		bool isLocked;
		//used to move the item back to this position when it is not being dragged
		Vector3 startPosition;

		public float Speed
		{
			get { return draggable.Speed; }
		}

		public Transform SetTarget
		{
			set { target = value; }
		}

		public bool IsLocked
		{
			set{isLocked = value;}
		}

		protected void Awake()//get all my variables needed in the code
		{
			startPosition = transform.position;//start position will be where the object is set
			// Only one item can be dragged at a time.
			draggable.CanDragMultiple = false;//only drag 1 at a time
			// The audio manager from Dependencies replaces whatever was assigned in the inspector.
			manager = Dependencies.Get<AudioManager>();
		}

		protected void Update()
		{
			//if we are not locked and dragging, then do the drag behaviour, call reset behaviour if we are not dragging
			if (!isLocked && draggable.IsDragging)
				DragBehaviour();

			// Any frame without a drag pulls the item back toward its start, including the frame
			// after a target is reached.
			if (!draggable.IsDragging)
				ResetBehaviour();
		}

		protected void Reset()
		{
			draggable = GetComponent<Draggable>();//on reset get the draggable component
		}

		/// <summary>
		/// Spawned items return to the spawn point instead of their Awake position.
		/// </summary>
		public override void OnSpawned(Transform point)//used to set the position the item spawns at
		{
			startPosition = point.position;
		}

	
		protected virtual void DragBehaviour()
		{
			//checks that we are within distance to be right on the target when we hit the distance required
			if (target != null && DistanceUtils.GetDistance2(transform.position, target.position) < maxDistanceFromTarget * maxDistanceFromTarget
			    && gb16Farm != null)
			{
				// Index 1 is passed while the fork is empty and index 0 once it holds food,
				// picking both the sprite and the next target.
				if (!gb16Farm.ForkHasFood)
					gb16Farm.ChangeTargetAndSprite(1);
				else
					gb16Farm.ChangeTargetAndSprite(0);
				
				//play locking sound
				if (lockSound != null)
					manager.Play(lockSound, false);
			}		
		}
	
		//moves the item to the target position once it is locked
		protected virtual void LockedBehaviour()
		{	
			transform.position = Vector3.Lerp(transform.position, target.position, draggable.Speed);
		}
	
		//resets the item to its starting position if it has one
		protected virtual void ResetBehaviour()
		{
			// The threshold is about 0.1 units squared, so the item snaps back no closer than
			// that. Lerp moves a Speed fraction of the gap each frame.
			if (DistanceUtils.GetDistance2(transform.position, startPosition) >= 0.1f * 0.1f)
			{
				transform.position = Vector3.Lerp(transform.position, startPosition, draggable.Speed);
				// A locked item loses dragging only once it has been pulled away from its start.
				if (isLocked)
					draggable.enabled = false;
			}

		}
		
    }
}
