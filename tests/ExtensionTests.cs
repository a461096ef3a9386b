/*
 * Tests for extension methods on GameObjects, vectors, cameras, volumes, event triggers and UI
 * navigation, each working on a small scene built inside the test. Work that waits for frames,
 * such as destruction and fades, is moved forward with PlayerLoop.Frame and PlayerLoop.Run, so
 * checks before and after those calls separate what happens at once from what happens later.
 */
using System.Collections.Generic;
using Dranonor.Extensions.UnityEngine;
using Dranonor.Extensions.UnityEngine.Rendering;
using Dranonor.Extensions.UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ExtensionTests : EngineTest
    {
        private static GameObject Child(string name, GameObject parent)
        {
            var child = new GameObject(name);
            child.transform.parent = parent.transform;
            return child;
        }

        [Fact]
        public void ARaycastHitsTheNearestBoxOnTheMaskWithinItsDistance()
        {
            var shooter = new GameObject("Shooter");
            shooter.transform.position = new Vector3(1, 0);
            var wall = new GameObject("Wall") { layer = 3 };
            wall.transform.position = new Vector3(6, 1);
            var box = wall.AddComponent<BoxCollider2D>();
            box.size = new Vector2(2, 2);

            // The expected point (5, 0.5) fits a ray that starts at (1, 0.5) and goes right: the
            // 2×2 box centred on (6, 1) spans x 5 to 7 and y 0 to 2, so the ray meets its left
            // edge 4 units out.
            var hit = shooter.RaycastAndDraw(0, 0.5f, new Vector2(1, 0), 10, 1 << 3);
            Assert.Same(box, hit.collider);
            Assert.Equal(new Vector2(5, 0.5f), hit.point);
            // A length of 3 ends at x 4, short of the edge, and the mask 1 << 4 leaves out layer
            // 3, so both of these miss.
            Assert.True(shooter.RaycastAndDraw(0, 0.5f, new Vector2(1, 0), 3, 1 << 3).collider == null);
            Assert.True(shooter.RaycastAndDraw(0, 0.5f, new Vector2(1, 0), 10, 1 << 4).collider == null);
            wall.SetActive(false);
            Assert.True(shooter.RaycastAndDraw(0, 0.5f, new Vector2(1, 0), 10, 1 << 3).collider == null);
        }

        [Fact]
        public void SearchesLayersAndClearingWalkTheHierarchy()
        {
            var root = new GameObject("Root");
            var hidden = Child("HiddenItem", root);
            var deep = Child("DeepItem", hidden);
            var shown = Child("Shown", root);
            hidden.SetActive(false);

            // Without includeInactive the search stops at the inactive HiddenItem, so the child
            // under it is not found.
            Assert.Null(root.FindDeep("DeepItem"));
            Assert.Same(deep, root.FindDeep("DeepItem", true));
            // Both objects with Item in their names are returned, parent first; GetChildren below
            // gives only the direct children.
            Assert.Equal(new List<GameObject> { hidden, deep }, root.FindDeepIndexOf("Item", true));
            Assert.Equal(new[] { hidden.transform, shown.transform }, root.GetChildren());

            root.SetLayerChildrens(5);
            Assert.Equal(5, deep.layer);

            root.DestroyChildObject();
            // Destruction waits for the end of a frame, so the children are still there until
            // PlayerLoop.Frame runs.
            Assert.Equal(2, root.transform.childCount);
            PlayerLoop.Frame();
            Assert.Equal(0, root.transform.childCount);
            Assert.True(deep == null);
        }

        [Fact]
        public void AnglesAreMeasuredFromSelfTowardTheTarget()
        {
            var self = new GameObject("Self");
            var target = new GameObject("Target");
            self.transform.position = new Vector3(2, 2);
            target.transform.position = new Vector3(2, 5);

            // Going from (2, 2) to (2, 5) points straight up, which is 90 degrees; the reversed
            // pair gives -90, and (-1, 0) on its own gives 180.
            Assert.Equal(90, self.GetAngle2D(target), 3);
            Assert.Equal(-90, new Vector2(2, 5).GetAngle(new Vector2(2, 2)), 3);
            Assert.Equal(180, new Vector2(-1, 0).GetAngle(), 3);
            // GetVector gives the unit direction from the first point to the second, so (3, 3) to
            // (3, 1) is (0, -1); equal points fall back to (1, 0).
            Assert.Equal(new Vector2(0, -1), new Vector2(3, 3).GetVector(new Vector2(3, 1)));
            Assert.Equal(new Vector2(1, 0), Vector2.one.GetVector(Vector2.one));
        }

        [Fact]
        public void StickChecksKeepADeadZoneAndTheirAngleBounds()
        {
            // Both components at 0.09 count as no input, while 0.1 on one axis already counts as
            // right.
            Assert.False(new Vector2(0.09f, 0.09f).UpCheck());
            Assert.True(new Vector2(0.1f, 0).RightCheck());
            Assert.True(new Vector2(0.3f, 1).UpCheck());
            // An exact diagonal such as (1, 1) or (1, -1) counts for neither neighbouring
            // direction, but a slant such as (0.3, 1) or (-1, 0.2) does.
            Assert.False(new Vector2(1, 1).UpCheck());
            Assert.False(new Vector2(1, 1).RightCheck());
            Assert.True(new Vector2(-1, -0.2f).LeftCheck());
            Assert.True(new Vector2(-1, 0.2f).LeftCheck());
            Assert.True(new Vector2(0.2f, -1).DownCheck());
            Assert.False(new Vector2(1, -1).DownCheck());
        }

        [Fact]
        public void CameraChecksAndScreenPositionsFollowTheMainCamera()
        {
            Screen.SetResolution(1920, 1080, true);
            var camera = new GameObject("Camera").AddComponent<Camera>();
            camera.transform.position = new Vector3(0, 0, -10);

            // At 1920×1080 the expected results put the visible right edge between x 8.8 and 9;
            // gapRight 1 pulls it inside 8, and gapTop -1 pushes the top out past 5.5.
            Assert.True(new Vector2(8.8f, -5).IsInCamera());
            Assert.False(new Vector2(9, 0).IsInCamera());
            Assert.False(new Vector2(8, 0).IsInCamera(gapRight: 1));
            Assert.True(new Vector2(0, 5.5f).IsInCamera(gapTop: -1));

            // The world origin maps to the middle of the screen; with the canvas at (100, 40), the
            // expected result is that centre minus the canvas position.
            Assert.Equal(new Vector2(960, 540), Vector3.zero.ToScreenPositionCaseScreenSpaceOverlay());
            var canvas = new GameObject("Canvas").AddComponent<Canvas>();
            canvas.transform.position = new Vector3(100, 40);
            Assert.Equal(new Vector2(860, 500), Vector3.zero.ToScreenPositionCaseScreenSpaceCamera(canvas, null));
        }

        [Fact]
        public void DepthOfFieldIsSetAtOnceOrFadedWhenTheProfileHasIt()
        {
            var volume = new GameObject("Volume").AddComponent<Volume>();
            bool done = false;
            volume.SetDepth(100, new VolumeExtensions.Param { fadeTime = 0, compleateAction = () => done = true });
            // Without a DepthOfField in the profile, SetDepth changes nothing and the depth reads
            // back as 0.
            Assert.Equal(0, volume.GetDepth());

            var dof = volume.profile.Add<DepthOfField>();
            dof.active = false;
            volume.SetDepth(120, new VolumeExtensions.Param { compleateAction = () => done = true });
            Assert.True(dof.active);
            Assert.Equal(120, volume.GetDepth());
            // This call sets 120 at once and switches the override on, but compleateAction has not
            // run; the false value also shows that the first call did not run it.
            Assert.False(done);

            volume.SetDepth(200, new VolumeExtensions.Param { fadeTime = 0.5f, compleateAction = () => done = true });
            // Run rounds to whole frames, so the half-second fade from 120 to 200 is partway after
            // 15 frames and finished, with compleateAction run, after 33.
            PlayerLoop.Run(0.25f);
            Assert.InRange(volume.GetDepth(), 130, 190);
            Assert.False(done);
            PlayerLoop.Run(0.3f);
            Assert.Equal(200, volume.GetDepth());
            Assert.True(done);
        }

        [Fact]
        public void EventTriggerEntriesAddOrSkipDuplicatesAndClearAll()
        {
            var trigger = new GameObject("Trigger").AddComponent<EventTrigger>();
            int added = 0, set = 0;
            trigger.AddEventAction(EventTriggerType.PointerEnter, _ => added++);
            trigger.AddEventAction(EventTriggerType.PointerEnter, _ => added++);
            trigger.SetEventAction(EventTriggerType.PointerEnter, _ => set++);
            trigger.SetEventAction(EventTriggerType.PointerExit, _ => set++);

            trigger.OnPointerEnter(new PointerEventData(null));
            trigger.OnPointerExit(new PointerEventData(null));
            // With added at 2 and set at 1, AddEventAction puts a second listener on the
            // PointerEnter entry, while SetEventAction leaves that entry alone and only takes
            // effect for PointerExit.
            Assert.Equal(2, added);
            Assert.Equal(1, set);

            trigger.RemoveAllListener();
            Assert.Empty(trigger.triggers);
        }

        [Fact]
        public void NavigationIsWiredExplicitlyWithLoopsAndClampedColumns()
        {
            new GameObject("EventSystem").AddComponent<EventSystem>();
            Selectable New(string name) => new GameObject(name).AddComponent<Button>();
            Selectable a = New("a"), b = New("b"), c = New("c"), d = New("d"), e = New("e"), top = New("top");

            a.NavigationSetting(new SelectableExtension.SelectNavigationParam { UpObject = b });
            Assert.Equal(Navigation.Mode.Explicit, a.navigation.mode);
            Assert.Same(b, a.navigation.selectOnUp);
            Assert.Null(a.navigation.selectOnDown);

            var rows = new List<List<Selectable>> { new() { a, b, c }, new(), new() { d, e } };
            rows.AutoSettingNavigate();
            // The empty middle row is dropped, and the first Selectable becomes the current
            // selection.
            Assert.Equal(2, rows.Count);
            Assert.Same(a.gameObject, EventSystem.current.currentSelectedGameObject);
            // With loops on, c in column 2 goes up or down to e, the last entry of the shorter
            // row; a goes up to d and e down to b across the wrap, and each row's two ends link to
            // each other.
            Assert.Same(e, c.navigation.selectOnDown);
            Assert.Same(e, c.navigation.selectOnUp);
            Assert.Same(d, a.navigation.selectOnUp);
            Assert.Same(b, e.navigation.selectOnDown);
            Assert.Same(c, a.navigation.selectOnLeft);
            Assert.Same(a, c.navigation.selectOnRight);

            rows.AutoSettingNavigate(new SelectableExtension.NavigateSetParam { SideLoop = false, VerticalLoop = false, TopSelectable = top });
            // With both loops off, row ends and the bottom row's down links get no neighbour, and
            // TopSelectable becomes the top row's up link.
            Assert.Null(a.navigation.selectOnLeft);
            Assert.Same(top, a.navigation.selectOnUp);
            Assert.Null(d.navigation.selectOnDown);
            Assert.Same(d, e.navigation.selectOnLeft);
        }
    }
}
