// Stand-in for the PlayMaker plug-in: an FSM component with named int variables and one state whose
// actions are entered on Start and updated each frame until they finish. Not PlayMaker: only what
// the game's scripts call, written from those callers.
using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    Fsm fsm;
    /// <summary>The actions of the stand-in's single state, set as in an inspector.</summary>
    public FsmStateAction[] actions;

    public Fsm Fsm { get { return fsm ?? (fsm = new Fsm(gameObject)); } }

    void Start()
    {
        foreach (FsmStateAction action in actions)
        {
            action.Fsm = Fsm;
            action.OnEnter();
        }
    }

    void Update()
    {
        foreach (FsmStateAction action in actions)
        {
            if (!action.Finished) action.OnUpdate();
        }
    }
}

namespace HutongGames.PlayMaker
{
    public class Fsm
    {
        readonly GameObject owner;
        readonly Dictionary<string, FsmInt> ints = new Dictionary<string, FsmInt>();

        public Fsm(GameObject owner) { this.owner = owner; }

        public FsmInt GetFsmInt(string name)
        {
            if (!ints.TryGetValue(name, out FsmInt variable)) ints[name] = variable = new FsmInt();
            return variable;
        }

        public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
        {
            return ownerDefault == null || ownerDefault.GameObject == null ? owner : ownerDefault.GameObject;
        }
    }

    /// <summary>No GameObject named means the FSM's owner.</summary>
    public class FsmOwnerDefault
    {
        public GameObject GameObject;
    }

    public class FsmInt
    {
        public int Value;
    }

    public class FsmString
    {
        public string Value;
    }

    public abstract class FsmStateAction
    {
        public Fsm Fsm;
        public bool Finished { get; private set; }
        public virtual void Reset() { }
        public virtual void OnEnter() { }
        public virtual void OnUpdate() { }
        public void Finish() { Finished = true; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActionCategoryAttribute : Attribute
    {
        public ActionCategoryAttribute(string category) { }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RequiredFieldAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class CheckForComponentAttribute : Attribute
    {
        public CheckForComponentAttribute(Type type) { }
    }
}
