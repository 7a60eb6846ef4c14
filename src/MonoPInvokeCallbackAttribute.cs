/*
 * Marker attribute whose constructor accepts a Type but stores nothing.
 */
using System;

//标记原生回调方法
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
