/*
 * Contract whose expand call returns a bool to its caller.
 */
using UnityEngine;

public interface IExpand {
    bool expand();
}
