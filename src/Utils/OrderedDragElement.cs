using UnityEngine;

namespace Utils
{
    /// <summary>
    /// A drag item for OrderedDragGame that, on reaching its target, hands its number to the game
    /// and destroys itself.
    /// </summary>
    public class OrderedDragElement : SpawnableInventoryItem 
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
		OrderedDragGame orderedDragGame;
		[SerializeField]
		bool isLocked;
		[SerializeField]
		int itemNumber;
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

		public int ItemNumber
		{
			set { itemNumber = value; }
		}

		protected void Awake()//get all my variables needed in the code
		{
			startPosition = transform.position;//start position will be where the object is set
			// Only one item can be dragged at a time.
			draggable.CanDragMultiple = false;//only drag 1 at a time
			manager = Dependencies.Get<AudioManager>();
		}

		protected void Update()
		{
			//if we are not locked and dragging, then do the drag behaviour, call reset behaviour if we are not dragging
			if (!isLocked && draggable.IsDragging)
				DragBehaviour();

			if (!draggable.IsDragging)
				ResetBehaviour();
		}

		protected void Reset()
		{
			draggable = GetComponent<Draggable>();//on reset get the draggable component
		}

		public override void OnSpawned(Transform point)//used to set the position the item spawns at
		{
			startPosition = point.position;
		}

	
		protected virtual void DragBehaviour()
		{
			//checks that we are within distance to be right on the target when we hit the distance required
			if (target != null && DistanceUtils.GetDistance2(transform.position, target.position) < maxDistanceFromTarget * maxDistanceFromTarget)
			{
				isLocked = true;
				// The coroutine runs on the game, as this item is destroyed at the end of the frame.
				orderedDragGame.StartCoroutine(orderedDragGame.SwitchSprites(itemNumber));
				Destroy(gameObject);
				//play locking sound
				if (lockSound != null)
					manager.Play(lockSound, false);
			}		
		}
	
		//moves the item to the target position once it is locked
		protected virtual void LockedBehaviour()
		{	
			Debug.Log("BEING CALLED");
			transform.position = Vector3.Lerp(transform.position, target.position, draggable.Speed);
		}
	
		//resets the item to its starting position if it has one
		protected virtual void ResetBehaviour()
		{
			// The item returns to start until it is within roughly 0.1 units.
			if (DistanceUtils.GetDistance2(transform.position, startPosition) >= 0.1f * 0.1f)
			{
				transform.position = Vector3.Lerp(transform.position, startPosition, draggable.Speed);
				if (isLocked)
					draggable.enabled = false;
			}

		}
		
    }
}
