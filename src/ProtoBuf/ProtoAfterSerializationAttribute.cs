/*
 * Data-free marker attribute, allowed once on a method and not inherited, that flags the method as
 * an after-serialization callback.
 */
using System;
using System.ComponentModel;
namespace ProtoBuf
{
	[AttributeUsage(AttributeTargets.Method, Inherited=false, AllowMultiple=false), ImmutableObject(true)]
    public sealed class ProtoAfterSerializationAttribute : System.Attribute
    {        
    }
}
