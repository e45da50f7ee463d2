/*
 * A List<T> that raises an event after each Add or Insert and asks subscribers for permission
 * before each removal. RemoveAt and Clear call BeforeRemoveEvent for each item, and a subscriber
 * keeps the item by setting canRemove to false. The members hide the base ones with new rather
 * than overriding them, so calls made through a List<T> or IList<T> reference reach the base
 * methods and raise no events.
 */
using System;
using System.Collections.Generic;

namespace QuickMapping {
    public class MACList<T> : List<T> {

        //新增项事件
        public class ItemAddedEventArgs : EventArgs {
            public readonly T newItem;
            public ItemAddedEventArgs(T item) { this.newItem = item; }  //初始化项实例，即一个新的ItemAddedEvnetArgs实例。
        }
        public delegate void ItemAddedEventHandler(object sender, ItemAddedEventArgs e);  //定义委托类型ItemAddedEventHandler，其中sender参数用来区分不同对象实例的类型。


        //ItemAddedEvent的订阅者
        ItemAddedEventHandler itemAddedEvent;
        public event ItemAddedEventHandler ItemAddedEvent {
            add { this.itemAddedEvent += value; }
            remove { this.itemAddedEvent -= value; }
        }


        //触发ItemAddedEvent事件，向所有订阅者发送事件。
        protected virtual void OnItemAddedEvent(T item) {
            if (itemAddedEvent != null)
                this.itemAddedEvent(this, new ItemAddedEventArgs(item));
        }


        //移除项之前的提示
        public class BeforeRemoveEventArgs : EventArgs {
            public readonly T _item;
            public readonly int _index;
            /// <summary>
            /// Starts true, so with no handler, or handlers that leave it alone, the item is
            /// removed.
            /// </summary>
            public bool canRemove = true;
            public BeforeRemoveEventArgs(T item, int index) { this._item = item; this._index = index; }
        }
        public delegate void BeforeRemoveEventHandler(object sender, BeforeRemoveEventArgs e);
        BeforeRemoveEventHandler beforeRemoveEvent;
        public event BeforeRemoveEventHandler BeforeRemoveEvent {
            add { this.beforeRemoveEvent += value; }
            remove { this.beforeRemoveEvent -= value; }
        }
        //移除项之前：返回是否可以删除
        protected virtual bool OnBeforeRemove(T item, int index) {
            bool bRet = true;
            if (beforeRemoveEvent != null) {
                BeforeRemoveEventArgs e = new BeforeRemoveEventArgs(item, index);
                this.beforeRemoveEvent(this, e);
                // All handlers share one args object, so the value left after the last handler
                // runs decides the removal.
                bRet = e.canRemove;
            }

            return bRet;

        }        

        //删除项之后的提示
        EventHandler itemRemovedEvent;
        public event EventHandler ItemRemovedEvent
        {
            add { this.itemRemovedEvent += value; }
            remove { this.itemRemovedEvent -= value; }
        }
        /// <summary>
        /// Public, so outside code can also raise ItemRemovedEvent without removing anything.
        /// </summary>
        public virtual void OnItemRemoved() {
            if (itemRemovedEvent != null)
                this.itemRemovedEvent(this, new EventArgs());
        }


        //重写操作列表成员的函数        
        new public void Add(T item) {
            base.Add(item);
            OnItemAddedEvent(item);
        }
        new public void Insert(int index, T item) {
            base.Insert(index, item);
            OnItemAddedEvent(item);
        }
        new public void RemoveAt(int index) {
            // A veto leaves the list unchanged and raises no ItemRemovedEvent.
            if (OnBeforeRemove(base[index], index)) {
                base.RemoveAt(index);
                OnItemRemoved();
            }           
        }
        new public void Clear() {            
            // Walking from the end keeps the indexes of the items not yet visited valid as items
            // are removed. Vetoed items stay in the list.
            for (int i = this.Count - 1; i >= 0; i--) {
                if (OnBeforeRemove(this[i], i)) {   //如果是强制移出，则此处返回true
                    base.RemoveAt(i);
                }                
            }
            // Raised once after the loop, even when the list was empty or every item was vetoed.
            OnItemRemoved();    
        }

    }
}
