/*
 * Contract whose speedUp call returns a bool to its caller.
 */
using UnityEngine;

public interface ISU {

    bool speedUp();
}
