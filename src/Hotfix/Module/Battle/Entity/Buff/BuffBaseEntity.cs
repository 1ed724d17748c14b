/*
 * This is the base for buffs. Subclasses apply effects in OnInit, check expiry in FixedUpdate and
 * undo effects before calling OnEnd. OnEnd unregisters a running buff, invokes EndAction and
 * disposes.
 */
using System;
using UnityEngine;
using ETModel;

namespace ETHotfix
{
    public class BuffBaseEntity : Entity
    {
        public bool isRunning;
        public GameUnit FromEntity;
        public GameUnit ToEntity;
        public Action EndAction;

        public virtual void OnInit() { }
        public virtual void FixedUpdate() { }
        public virtual void OnEnd()
        {
            if (isRunning)
            {
                isRunning = false;
                if (ToEntity != null && !ToEntity.IsEmptyOrDisposed()) { Game.Scene.GetComponent<BuffComponent>().RemoveBuff(ToEntity.Id, this); }
            }
            EndAction?.Invoke();
            this.Dispose();
        }
    }
}
