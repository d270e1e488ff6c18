using Microsoft.JSInterop;

namespace ThreeCS;

public class Texture : ThreeReference, ITexture
{
    protected Texture(Three three)
        : base(three)
    {
    }

    public override string TypeIdentifier => nameof(Texture);

    public static async Task<Texture> CreateAsync(
        Three three,
        IJSObjectReference canvas)
    {
        var instance = new Texture(three);
        // The canvas content is taken as the texture source.
        await instance.RegisterAsync(canvas);
        return instance;
    }

    public async ValueTask DisposeAsync()
    {
        ((IJSInProcessObjectReference)this.Reference).InvokeVoid("dispose");
        await this.Reference.DisposeAsync();
    }
}
