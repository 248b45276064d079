/*
 * Declares an attribute whose constructor takes a Type and stores nothing.
 */
using System;
using UnityEngine;

    public sealed class MonoPInvokeCallbackAttribute : System.Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
