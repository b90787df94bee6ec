namespace Mediator
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using System.Linq;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Logging;

    [DebuggerNonUserCode]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Mediator.SourceGenerator", "2.0.0.0")]
    internal sealed class RequestClassHandlerWrapper<TRequest, TResponse>
        where TRequest : class, IRequest<TResponse>
    {
        readonly MessageHandlerDelegate<TRequest, TResponse> _rootHandler;

        public RequestClassHandlerWrapper(IRequestHandler<TRequest, TResponse> concreteHandler, IEnumerable<IPipelineBehavior<TRequest, TResponse>> pipelineBehaviours)
        {
            MessageHandlerDelegate<TRequest, TResponse> handlerDelegate = concreteHandler.Handle;
            foreach (var pipeline in pipelineBehaviours.Reverse())
            {
                var handlerCopy = handlerDelegate;
                var pipelineCopy = pipeline;
                handlerDelegate = (message, cancellationToken) => pipelineCopy.Handle(message, cancellationToken, handlerCopy);
            }

            _rootHandler = handlerDelegate;
        }

        public ValueTask<TResponse> Handle(TRequest request, CancellationToken cancellationToken) => _rootHandler(request, cancellationToken);
    }

    [DebuggerNonUserCode]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Mediator.SourceGenerator", "2.0.0.0")]
    internal sealed class RequestStructHandlerWrapper<TRequest, TResponse>
        where TRequest : struct, IRequest<TResponse>
    {
        readonly MessageHandlerDelegate<TRequest, TResponse> _rootHandler;

        public RequestStructHandlerWrapper(IRequestHandler<TRequest, TResponse> concreteHandler, IEnumerable<IPipelineBehavior<TRequest, TResponse>> pipelineBehaviours)
        {
            MessageHandlerDelegate<TRequest, TResponse> handlerDelegate = concreteHandler.Handle;
            foreach (var pipeline in pipelineBehaviours.Reverse())
            {
                var handlerCopy = handlerDelegate;
                var pipelineCopy = pipeline;
                handlerDelegate = (message, cancellationToken) => pipelineCopy.Handle(message, cancellationToken, handlerCopy);
            }

            _rootHandler = handlerDelegate;
        }

        public ValueTask<TResponse> Handle(TRequest request, CancellationToken cancellationToken) => _rootHandler(request, cancellationToken);
    }

    [DebuggerNonUserCode]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Mediator.SourceGenerator", "2.0.0.0")]
    internal sealed class StreamRequestClassHandlerWrapper<TRequest, TResponse>
        where TRequest : class, IStreamRequest<TResponse>
    {
        readonly StreamHandlerDelegate<TRequest, TResponse> _rootHandler;

        public StreamRequestClassHandlerWrapper(IStreamRequestHandler<TRequest, TResponse> concreteHandler, IEnumerable<IStreamPipelineBehavior<TRequest, TResponse>> pipelineBehaviours)
        {
            StreamHandlerDelegate<TRequest, TResponse> handlerDelegate = concreteHandler.Handle;
            foreach (var pipeline in pipelineBehaviours.Reverse())
            {
                var handlerCopy = handlerDelegate;
                var pipelineCopy = pipeline;
                handlerDelegate = (message, cancellationToken) => pipelineCopy.Handle(message, cancellationToken, handlerCopy);
            }

            _rootHandler = handlerDelegate;
        }

        public IAsyncEnumerable<TResponse> Handle(TRequest request, CancellationToken cancellationToken) => _rootHandler(request, cancellationToken);
    }

    [DebuggerNonUserCode]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Mediator.SourceGenerator", "2.0.0.0")]
    internal sealed class StreamRequestStructHandlerWrapper<TRequest, TResponse>
        where TRequest : struct, IStreamRequest<TResponse>
    {
        readonly StreamHandlerDelegate<TRequest, TResponse> _rootHandler;

        public StreamRequestStructHandlerWrapper(IStreamRequestHandler<TRequest, TResponse> concreteHandler, IEnumerable<IStreamPipelineBehavior<TRequest, TResponse>> pipelineBehaviours)
        {
            StreamHandlerDelegate<TRequest, TResponse> handlerDelegate = concreteHandler.Handle;
            foreach (var pipeline in pipelineBehaviours.Reverse())
            {
                var handlerCopy = handlerDelegate;
                var pipelineCopy = pipeline;
                handlerDelegate = (message, cancellationToken) => pipelineCopy.Handle(message, cancellationToken, handlerCopy);
            }

            _rootHandler = handlerDelegate;
        }

        public IAsyncEnumerable<TResponse> Handle(TRequest request, CancellationToken cancellationToken) => _rootHandler(request, cancellationToken);
    }

    [DebuggerNonUserCode]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Mediator.SourceGenerator", "2.0.0.0")]
    internal sealed class CommandClassHandlerWrapper<TRequest, TResponse>
        where TRequest : class, ICommand<TResponse>
    {
        readonly MessageHandlerDelegate<TRequest, TResponse> _rootHandler;

        public CommandClassHandlerWrapper(ICommandHandler<TRequest, TResponse> concreteHandler, IEnumerable<IPipelineBehavior<TRequest, TResponse>> pipelineBehaviours)
        {
            MessageHandlerDelegate<TRequest, TResponse> handlerDelegate = concreteHandler.Handle;
            foreach (var pipeline in pipelineBehaviours.Reverse())
            {
                var handlerCopy = handlerDelegate;
                var pipelineCopy = pipeline;
                handlerDelegate = (message, cancellationToken) => pipelineCopy.Handle(message, cancellationToken, handlerCopy);
            }

            _rootHandler = handlerDelegate;
        }

        public ValueTask<TResponse> Handle(TRequest request, CancellationToken cancellationToken) => _rootHandler(request, cancellationToken);
    }

    [DebuggerNonUserCode]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Mediator.SourceGenerator", "2.0.0.0")]
    internal sealed class CommandStructHandlerWrapper<TRequest, TResponse>
        where TRequest : struct, ICommand<TResponse>
    {
        readonly MessageHandlerDelegate<TRequest, TResponse> _rootHandler;

        public CommandStructHandlerWrapper(ICommandHandler<TRequest, TResponse> concreteHandler, IEnumerable<IPipelineBehavior<TRequest, TResponse>> pipelineBehaviours)
        {
            MessageHandlerDelegate<TRequest, TResponse> handlerDelegate = concreteHandler.Handle;
            foreach (var pipeline in pipelineBehaviours.Reverse())
            {
                var handlerCopy = handlerDelegate;
                var pipelineCopy = pipeline;
                handlerDelegate = (message, cancellationToken) => pipelineCopy.Handle(message, cancellationToken, handlerCopy);
            }

            _rootHandler = handlerDelegate;
        }

        public ValueTask<TResponse> Handle(TRequest request, CancellationToken cancellationToken) => _rootHandler(request, cancellationToken);
    }

    [DebuggerNonUserCode]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Mediator.SourceGenerator", "2.0.0.0")]
    internal sealed class StreamCommandClassHandlerWrapper<TRequest, TResponse>
        where TRequest : class, IStreamCommand<TResponse>
    {
        readonly StreamHandlerDelegate<TRequest, TResponse> _rootHandler;

        public StreamCommandClassHandlerWrapper(IStreamCommandHandler<TRequest, TResponse> concreteHandler, IEnumerable<IStreamPipelineBehavior<TRequest, TResponse>> pipelineBehaviours)
        {
            StreamHandlerDelegate<TRequest, TResponse> handlerDelegate = concreteHandler.Handle;
            foreach (var pipeline in pipelineBehaviours.Reverse())
            {
                var handlerCopy = handlerDelegate;
                var pipelineCopy = pipeline;
                handlerDelegate = (message, cancellationToken) => pipelineCopy.Handle(message, cancellationToken, handlerCopy);
            }

            _rootHandler = handlerDelegate;
        }

        public IAsyncEnumerable<TResponse> Handle(TRequest request, CancellationToken cancellationToken) => _rootHandler(request, cancellationToken);
    }

    [DebuggerNonUserCode]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Mediator.SourceGenerator", "2.0.0.0")]
    internal sealed class StreamCommandStructHandlerWrapper<TRequest, TResponse>
        where TRequest : struct, IStreamCommand<TResponse>
    {
        readonly StreamHandlerDelegate<TRequest, TResponse> _rootHandler;

        public StreamCommandStructHandlerWrapper(IStreamCommandHandler<TRequest, TResponse> concreteHandler, IEnumerable<IStreamPipelineBehavior<TRequest, TResponse>> pipelineBehaviours)
        {
            StreamHandlerDelegate<TRequest, TResponse> handlerDelegate = concreteHandler.Handle;
            foreach (var pipeline in pipelineBehaviours.Reverse())
            {
                var handlerCopy = handlerDelegate;
                var pipelineCopy = pipeline;
                handlerDelegate = (message, cancellationToken) => pipelineCopy.Handle(message, cancellationToken, handlerCopy);
            }

            _rootHandler = handlerDelegate;
        }

        public IAsyncEnumerable<TResponse> Handle(TRequest request, CancellationToken cancellationToken) => _rootHandler(request, cancellationToken);
    }

    [DebuggerNonUserCode]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Mediator.SourceGenerator", "2.0.0.0")]
    internal sealed class QueryClassHandlerWrapper<TRequest, TResponse>
        where TRequest : class, IQuery<TResponse>
    {
        readonly MessageHandlerDelegate<TRequest, TResponse> _rootHandler;

        public QueryClassHandlerWrapper(IQueryHandler<TRequest, TResponse> concreteHandler, IEnumerable<IPipelineBehavior<TRequest, TResponse>> pipelineBehaviours)
        {
            MessageHandlerDelegate<TRequest, TResponse> handlerDelegate = concreteHandler.Handle;
            foreach (var pipeline in pipelineBehaviours.Reverse())
            {
                var handlerCopy = handlerDelegate;
                var pipelineCopy = pipeline;
                handlerDelegate = (message, cancellationToken) => pipelineCopy.Handle(message, cancellationToken, handlerCopy);
            }

            _rootHandler = handlerDelegate;
        }

        public ValueTask<TResponse> Handle(TRequest request, CancellationToken cancellationToken) => _rootHandler(request, cancellationToken);
    }

    [DebuggerNonUserCode]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Mediator.SourceGenerator", "2.0.0.0")]
    internal sealed class QueryStructHandlerWrapper<TRequest, TResponse>
        where TRequest : struct, IQuery<TResponse>
    {
        readonly MessageHandlerDelegate<TRequest, TResponse> _rootHandler;

        public QueryStructHandlerWrapper(IQueryHandler<TRequest, TResponse> concreteHandler, IEnumerable<IPipelineBehavior<TRequest, TResponse>> pipelineBehaviours)
        {
            MessageHandlerDelegate<TRequest, TResponse> handlerDelegate = concreteHandler.Handle;
            foreach (var pipeline in pipelineBehaviours.Reverse())
            {
                var handlerCopy = handlerDelegate;
                var pipelineCopy = pipeline;
                handlerDelegate = (message, cancellationToken) => pipelineCopy.Handle(message, cancellationToken, handlerCopy);
            }

            _rootHandler = handlerDelegate;
        }

        public ValueTask<TResponse> Handle(TRequest request, CancellationToken cancellationToken) => _rootHandler(request, cancellationToken);
    }

    [DebuggerNonUserCode]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Mediator.SourceGenerator", "2.0.0.0")]
    internal sealed class StreamQueryClassHandlerWrapper<TRequest, TResponse>
        where TRequest : class, IStreamQuery<TResponse>
    {
        readonly StreamHandlerDelegate<TRequest, TResponse> _rootHandler;

        public StreamQueryClassHandlerWrapper(IStreamQueryHandler<TRequest, TResponse> concreteHandler, IEnumerable<IStreamPipelineBehavior<TRequest, TResponse>> pipelineBehaviours)
        {
            StreamHandlerDelegate<TRequest, TResponse> handlerDelegate = concreteHandler.Handle;
            foreach (var pipeline in pipelineBehaviours.Reverse())
            {
                var handlerCopy = handlerDelegate;
                var pipelineCopy = pipeline;
                handlerDelegate = (message, cancellationToken) => pipelineCopy.Handle(message, cancellationToken, handlerCopy);
            }

            _rootHandler = handlerDelegate;
        }

        public IAsyncEnumerable<TResponse> Handle(TRequest request, CancellationToken cancellationToken) => _rootHandler(request, cancellationToken);
    }

    [DebuggerNonUserCode]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("Mediator.SourceGenerator", "2.0.0.0")]
    internal sealed class StreamQueryStructHandlerWrapper<TRequest, TResponse>
        where TRequest : struct, IStreamQuery<TResponse>
    {
        readonly StreamHandlerDelegate<TRequest, TResponse> _rootHandler;

        public StreamQueryStructHandlerWrapper(IStreamQueryHandler<TRequest, TResponse> concreteHandler, IEnumerable<IStreamPipelineBehavior<TRequest, TResponse>> pipelineBehaviours)
        {
            StreamHandlerDelegate<TRequest, TResponse> handlerDelegate = concreteHandler.Handle;
            foreach (var pipeline in pipelineBehaviours.Reverse())
            {
                var handlerCopy = handlerDelegate;
                var pipelineCopy = pipeline;
                handlerDelegate = (message, cancellationToken) => pipelineCopy.Handle(message, cancellationToken, handlerCopy);
            }

            _rootHandler = handlerDelegate;
        }

        public IAsyncEnumerable<TResponse> Handle(TRequest request, CancellationToken cancellationToken) => _rootHandler(request, cancellationToken);
    }
}
