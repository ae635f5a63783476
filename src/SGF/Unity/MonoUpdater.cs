/*
 * Declares MonoUpdaterEvent, a delegate type taking no arguments and returning nothing.
 */
using UnityEngine;

namespace SGF.Unity {
    public delegate void MonoUpdaterEvent();
}
