/*
 * Contract with two calls, create and save, neither taking arguments.
 */
using UnityEngine;

public interface ISave {

    void create();
    void save();
}
