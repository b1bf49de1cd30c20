/*
 * Contract for an object with a confirm action taking no arguments.
 */
using UnityEngine;

public interface IConfirm {

    void confirm();
}
