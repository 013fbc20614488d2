/*
 * A concrete stat source whose lifecycle methods all have empty bodies. The skeleton's remote
 * handlers call the four _impl overrides, so a remote Configure, Start, Stop or Deconfigure locks
 * the object, does nothing and returns an empty response.
 */
namespace valdelin.tscs
{
    /// <summary>
    /// The skeleton's remote dispatch calls the _impl overrides, not these public virtual methods,
    /// so overriding only the public ones has no effect on remote calls.
    /// </summary>
    public class GenericStatSource : GenericStatSourceSkeleton
    {
        //---------------------------------------------------------------------
        public virtual void Configure()
        {
        }

        //---------------------------------------------------------------------
        public virtual void Deconfigure()
        {
        }

        //---------------------------------------------------------------------
        public virtual void Start()
        {
        }

        //---------------------------------------------------------------------
        public virtual void Stop()
        {
        }

        //---------------------------------------------------------------------
        protected override void Configure_impl()
        {
        }

        //---------------------------------------------------------------------
        protected override void Start_impl()
        {
        }

        //---------------------------------------------------------------------
        protected override void Stop_impl()
        {
        }

        //---------------------------------------------------------------------
        protected override void Deconfigure_impl()
        {
        }

        //---------------------------------------------------------------------
        public GenericStatSource()
            : base()
        {
        }
    }
}
