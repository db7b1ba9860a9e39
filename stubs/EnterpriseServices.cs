// Plain stand-in for COM+ (System.EnterpriseServices), which is Windows-only. Pooling is not rebuilt: the
// attributes only exist. Each new component opens its own activity and context, whose ids ContextUtil reads
// back on the same thread. The COM+ transaction is the caller's ambient System.Transactions transaction.
namespace System.EnterpriseServices
{
	public enum TransactionOption { Required }

	[AttributeUsage(AttributeTargets.Class)]
	public class ObjectPoolingAttribute : Attribute
	{
		public ObjectPoolingAttribute(bool enabled, int minPoolSize, int maxPoolSize) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class TransactionAttribute : Attribute
	{
		public TransactionAttribute(TransactionOption val) { }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class AutoCompleteAttribute : Attribute
	{
		public AutoCompleteAttribute(bool val) { }
	}

	public abstract class ServicedComponent
	{
		protected ServicedComponent()
		{
			ContextUtil.ActivityId = Guid.NewGuid();
			ContextUtil.ContextId = Guid.NewGuid();
		}
	}

	public static class ContextUtil
	{
		[field: ThreadStatic] public static Guid ActivityId { get; internal set; }
		[field: ThreadStatic] public static Guid ContextId { get; internal set; }
	}
}
