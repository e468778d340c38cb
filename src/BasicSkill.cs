/*
 * Base for player skills; every member returns an empty string or does nothing until a subclass
 * overrides it.
 */
using UnityEngine;

public class BasicSkill {

    public virtual string GetName() {
        return string.Empty;
    }

    public virtual string Effect() {
        return string.Empty;
    }

    public virtual string GetInfo() {
        return string.Empty;
    }

    public virtual void Animation() {

    }
}
