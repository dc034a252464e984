/*
 * Lets a dragged key report reaching the chest: after the base drag update, it raises onChestEnter
 * on every frame its position lies within 3 world units of chestTransform.
 */
using UnityEngine;
using Utils;

namespace Alverix
{
    public class DraggableKey : Draggable
    {
        [SerializeField] private Transform chestTransform;

        public delegate void OnChestEnter(DraggableKey value);
        public event OnChestEnter onChestEnter;

        protected override void Update()
        {
            base.Update();

            if (Vector3.Distance(chestTransform.position, transform.position) < 3)
            {
                if (onChestEnter != null)
                {
                    onChestEnter(this);
                }
            }
        }
    }
}
