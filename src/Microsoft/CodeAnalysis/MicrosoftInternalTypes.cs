#pragma warning restore SA1200 // this hint does not work correct in VS2019
using System;
using System.Runtime.CompilerServices;

namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// Marks a type that is embedded in this assembly for use by the compiler.
    /// </summary>
    internal sealed class EmbeddedAttribute : Attribute
    {
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// This attribute is used to indicate to language compilers that nullable metadata
    /// should be applied to types in a given program region.
    /// This attribute is NOT intended to be used by end user code. This attribute is
    /// produced and consumed by the compiler pipeline. Given that it is compiler generated,
    /// and public, we need to put it somewhere. Including it in the framework is the
    /// most logical place to put it, given that the main cost for including nullable
    /// annotations is currently to framework only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Delegate | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        /// <summary>The nullable context flag.</summary>
        public readonly byte Flag;

        /// <summary>Initializes the attribute with a single byte.</summary>
        public NullableContextAttribute(byte value)
        {
            // The flag applies to the whole annotated member or type, unlike the per-position
            // array in NullableAttribute.
            Flag = value;
        }
    }

    /// <summary>
    /// This attribute is used to store an array of flags which represent where we should
    /// be performing validation for null states. This is unlikely to be used anywhere by
    /// users, and is primarily for tooling, which can synthesize the proper IL.
    ///
    /// This attribute is NOT intended to be used by end user code. This attribute is
    /// produced and consumed by the compiler pipeline. Given that it is compiler generated,
    /// and public, we need to put it somewhere. Including it in the framework is the
    /// most logical place to put it, given that the main cost for including nullable
    /// annotations is currently to framework only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        /// <summary>The nullable flags.</summary>
        public readonly byte[] NullableFlags;

        /// <summary>Initializes the attribute with a single byte.</summary>
        public NullableAttribute(byte value)
        {
            // A single byte stands for one flag that applies to every position in the annotated
            // type.
            NullableFlags = new byte[] { value };
        }

        /// <summary>Initializes the attribute with the array of flags.</summary>
        public NullableAttribute(byte[] flags)
        {
            // The array holds one flag per type position, in the order the compiler writes them;
            // it is stored as given.
            NullableFlags = flags;
        }
    }
}
