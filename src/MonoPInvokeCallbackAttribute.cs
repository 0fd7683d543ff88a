/*
 * Attribute taking a Type argument; its constructor keeps nothing from it.
 */
using UnityEngine;
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) { }
}
