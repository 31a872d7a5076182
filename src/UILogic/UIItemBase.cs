/*
 * Base for list item widgets, giving four empty virtual lifecycle hooks that owners call in order:
 * CheckWidgets, Init, BindingEvent, Reset.
 */
namespace UILogic
{
    using UnityEngine;

    public abstract class UIItemBase : MonoBehaviour
    {
        protected UIItemBase()
        {
        }

        public virtual void BindingEvent()
        {
        }

        public virtual void CheckWidgets()
        {
        }

        public virtual void Init()
        {
        }

        public virtual void Reset()
        {
        }
    }
}
