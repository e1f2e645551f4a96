/*
 * Checks scene components by stepping them through EngineLoop, the tests' frame loop, and reading
 * the results: a background's texture scroll, its fade-out and fade-in together with a child
 * layer, and a camera fade's completion callback. Each test starts with EngineLoop.Reset so that
 * objects, logged errors and running coroutines from earlier tests do not carry over. NewSprite
 * gives each sprite its own material, so the offset one sprite scrolls is never shared with
 * another. NewBackground nests a child sprite under the background, and both carry a MoveTexture.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EngineTests
    {
        // A scrolling background: MoveTexture's Awake adds MoveTextureLogic and collects its child
        // MoveTextures, the logic's Start reads the sprite material's offset and its Update scrolls
        // it, and the fade coroutines step the sprite's alpha and switch the object off.
        static tk2dSprite NewSprite(string name, float offsetX)
        {
            // A material without a shader is enough here: the tests only read and write its
            // _MainTex offset, which is where the scroll starts.
            Material mat = new Material((Shader)null);
            mat.SetTextureOffset("_MainTex", new Vector2(offsetX, 0f));
            tk2dSpriteCollectionData collection = new GameObject(name + "Collection").AddComponent<tk2dSpriteCollectionData>();
            tk2dSpriteDefinition def = new tk2dSpriteDefinition();
            def.name = name;
            def.material = mat;
            collection.spriteDefinitions = new[] { def };
            tk2dSprite sprite = new GameObject(name).AddComponent<tk2dSprite>();
            // Index 0 is the only definition in the collection, so the sprite shows the material
            // built above.
            sprite.SetSprite(collection, 0);
            return sprite;
        }

        static tk2dSprite NewBackground(out MoveTexture parent, out tk2dSprite child, float offsetX)
        {
            tk2dSprite sprite = NewSprite("Background", offsetX);
            child = NewSprite("Layer", 0f);
            child.transform.parent = sprite.transform;
            // The child's MoveTexture has to exist before the parent's is added, because the
            // parent's Awake collects its children's MoveTextures as soon as the component is
            // added.
            child.gameObject.AddComponent<MoveTexture>();
            parent = sprite.gameObject.AddComponent<MoveTexture>();
            return sprite;
        }

        [Fact]
        public void MoveTextureScrollsOnTheFrameLoopAndFadesOutWithItsChildren()
        {
            EngineLoop.Reset();
            MoveTexture background;
            tk2dSprite child;
            tk2dSprite sprite = NewBackground(out background, out child, 0.5f);
            background.MoveSpeedX = 0.3f;
            Assert.NotNull(background.GetComponent<MoveTextureLogic>());

            EngineLoop.RunSeconds(1f);
            // One second at 0.3 per second from a start of 0.5 gives 0.5 + 0.3 × 1 = 0.8, compared
            // to three decimal places.
            Assert.Equal(0.8f, sprite.CurrentSprite.material.GetTextureOffset("_MainTex").x, 3);

            background.StartFadeOut(0.5f);
            EngineLoop.Run(10);
            // Ten frames into a half-second fade, the alpha must lie strictly between opaque and
            // clear, and the child has to fade in step with the parent.
            Assert.InRange(sprite.color.a, 0.01f, 0.99f);
            Assert.Equal(sprite.color.a, child.color.a);
            Assert.True(background.gameObject.activeSelf);

            // Returns false if the object is still active after 200 frames. Once the object is
            // switched off, its alpha is back at 1, ready for the next time it is shown.
            Assert.True(EngineLoop.RunUntil(() => !background.gameObject.activeSelf, 200));
            Assert.Equal(1f, sprite.color.a);
            Assert.Empty(EngineLoop.LoggedErrors);
        }

        [Fact]
        public void FadeInStopsARunningFadeOutByName()
        {
            EngineLoop.Reset();
            MoveTexture background;
            tk2dSprite child;
            tk2dSprite sprite = NewBackground(out background, out child, 0f);

            background.StartFadeOut(0.5f);
            EngineLoop.Run(10);
            // The fade-in begins while the fade-out is still running. If the fade-out were not
            // stopped, it would end by switching the object off within the 200 frames.
            background.StartFadeIn(0.5f);
            EngineLoop.Run(200);

            Assert.True(background.gameObject.activeSelf);
            Assert.Equal(1f, child.color.a);
            Assert.Equal(1f, sprite.color.a);
        }

        [Fact]
        public void CameraFadeInCallsBackOnceWhenClear()
        {
            EngineLoop.Reset();
            int done = 0;
            CameraFade.StartAlphaFadeIn(Color.black, 0.5f, 0f, () => done++);
            EngineLoop.RunSeconds(1f);
            // A half-second fade with no delay is over well within one second, and the callback
            // must have run exactly once, not once per frame.
            Assert.Equal(1, done);
        }
    }
}
