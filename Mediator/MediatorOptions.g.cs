namespace Mediator
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Logging;

    [System.CodeDom.Compiler.GeneratedCode("Mediator.SourceGenerator", "2.0.0.0")]
    public sealed class MediatorOptions
    {
        public string? Namespace { get; set; }

        public ServiceLifetime ServiceLifetime { get; set; }
    }

    [System.AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    [System.CodeDom.Compiler.GeneratedCode("Mediator.SourceGenerator", "2.0.0.0")]
    public sealed class MediatorOptionsAttribute : Attribute
    {
        public string? Namespace { get; set; }
        public ServiceLifetime ServiceLifetime { get; set; }
    }
}
