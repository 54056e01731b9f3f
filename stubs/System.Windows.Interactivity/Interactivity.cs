// Stand-in for System.Windows.Interactivity (Blend behaviors; not served by any package registry):
// behaviors attached to an element through the Interaction.Behaviors collection, with only the
// members the project uses.
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "System.Windows.Interactivity")]

namespace System.Windows.Interactivity
{
    /// <summary>Something that can be attached to one element at a time.</summary>
    public interface IAttachedObject
    {
        void Attach(DependencyObject dependencyObject);
        void Detach();
    }

    public abstract class Behavior : Freezable, IAttachedObject
    {
        readonly Type associatedType;
        DependencyObject associatedObject;

        internal Behavior(Type associatedType) { this.associatedType = associatedType; }

        protected DependencyObject AssociatedObjectBase => associatedObject;

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == associatedObject) return;
            if (associatedObject != null) throw new InvalidOperationException("The behavior is attached already.");
            if (dependencyObject != null && !associatedType.IsInstanceOfType(dependencyObject))
                throw new InvalidOperationException($"{GetType().Name} cannot be attached to {dependencyObject.GetType().Name}.");
            associatedObject = dependencyObject;
            if (dependencyObject != null) OnAttached();
        }

        public void Detach()
        {
            if (associatedObject != null) OnDetaching();
            associatedObject = null;
        }

        protected virtual void OnAttached() { }
        protected virtual void OnDetaching() { }
        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior() : base(typeof(T)) { }
        protected T AssociatedObject => (T)AssociatedObjectBase;
    }

    /// <summary>The behaviors of one element: attached to it when added, detached when removed.</summary>
    public sealed class BehaviorCollection : FreezableCollection<DependencyObject>
    {
        readonly DependencyObject owner;

        internal BehaviorCollection(DependencyObject owner)
        {
            this.owner = owner;
            ((INotifyCollectionChanged)this).CollectionChanged += OnChanged;
        }

        void OnChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null) foreach (var item in e.OldItems) (item as IAttachedObject)?.Detach();
            // Items that are not attachable are kept but never attached, since this collection
            // holds any DependencyObject, whereas the library's BehaviorCollection takes only
            // Behavior items.
            if (e.NewItems != null) foreach (var item in e.NewItems) (item as IAttachedObject)?.Attach(owner);
        }

        protected override Freezable CreateInstanceCore() => new BehaviorCollection(owner);
    }

    public static class Interaction
    {
        static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached(
            "ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection(obj);
                obj.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }
    }
}
