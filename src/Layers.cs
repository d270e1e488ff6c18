/*
 * Forwards each layer operation to the wrapped object's JavaScript reference by invoking a dotted
 * method path on its layers property, with no result returned.
 */
using WELSAVEL.R2S.Core.DataTransfer;
using Microsoft.JSInterop;

namespace ThreeCS
{
    public partial class Layers : ILayers
    {
        /// <summary>
        /// Every method reaches the layers through this object's Reference.
        /// </summary>
        private readonly IThreeReference object3d;

        public async Task Enable(int layer)
        {
            // The layer index is passed unchanged to the JavaScript call.
            await object3d.Reference.InvokeVoidAsync("layers.enable", layer);
        }

        public async Task EnableAll()
        {
            await object3d.Reference.InvokeVoidAsync("layers.enableAll");
        }

        public async Task Disable(int layer)
        {
            await object3d.Reference.InvokeVoidAsync("layers.disable", layer);
        }

        public async Task DisableAll()
        {
            await object3d.Reference.InvokeVoidAsync("layers.disableAll");
        }

        public async Task Toggle(int layer)
        {
            await object3d.Reference.InvokeVoidAsync("layers.toggle", layer);
        }
    }
}
