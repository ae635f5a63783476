/*
 * Contract for objects updated through Updata with an unsigned id.
 */
using UnityEngine;

public interface IUpdate	 {
    void Updata(uint id);
}
