/*
 * Hosts prefab elements in a 3D viewport and keeps their visibility, layers and selection in step
 * with an external element handler. Callers load geometry through the Add methods. Each method
 * sorts its references onto layers and into local lists, which later calls depend on. Mouse and
 * key events turn left-button clicks, boxes and lines into select or deselect lists for the
 * element handler. The viewport then marks entities Selected only from that handler's change
 * event. Hiding moves an entity and its tags to a layer that is turned off, and floor slabs stay
 * visible only while some visible element sits on that level.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using Common.ExtensionMethods;
using Common.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using PribeDex.Eyeshot.Element;
using PribeDex.Eyeshot.Interfaces;
using PribeDex.Eyeshot.ViewPort;
using Font = devDept.Graphics.Font;
using Point = System.Drawing.Point;
using Plane = devDept.Geometry.Plane;
using Point2D = devDept.Geometry.Point2D;
using Point3D = devDept.Geometry.Point3D;
using MouseButton = devDept.Eyeshot.MouseButton;
using Cursors = System.Windows.Forms.Cursors;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace PribeDex.Eyeshot
{
	/// <summary>
	/// A viewport whose left button is used for picking, while panning, rotating and zooming use
	/// the middle button; SetElementHandler must be called before loading impact entities or
	/// handling picks.
	/// </summary>
	public class PrefabViewport : ViewportLayout
	{
		/// <summary>
		/// How the current left-button drag will be read: a single pick, a box that must fully
		/// enclose entities, a box that only needs to cross them, or a line.
		/// </summary>
		enum PickState
		{
			Pick, Enclosed, Crossing, Line
		};

		/// <summary>
		/// Every loaded element reference, in load order; the source for the selection, hiding and
		/// isolation methods.
		/// </summary>
		readonly List<PrefabBlockReference> allEntities = new List<PrefabBlockReference>();
		/// <summary>
		/// Floor slab references whose BlockName is compared with element levels to decide which
		/// floors are drawn.
		/// </summary>
		readonly List<BlockReference> floorEntities = new List<BlockReference>();
		/// <summary>
		/// Entities currently moved onto the hidden layer by a hide, isolate or toggle call.
		/// </summary>
		readonly List<PrefabBlockReference> hiddenEntities = new List<PrefabBlockReference>();
		/// <summary>
		/// Entities that ToggleHiddenEntities hid while it was switching to showing hidden
		/// elements; GetAllHiddenEntities reports them with the hidden list.
		/// </summary>
		readonly List<PrefabBlockReference> tempHiddenEntities = new List<PrefabBlockReference>();

		/// <summary>
		/// Semi-transparent orange background for the "Showing Hidden Elements" banner drawn in the
		/// overlay.
		/// </summary>
		readonly Color orangeColor = Color.FromArgb(100, 255, 167, 0);

		string floorsLayerName;
		/// <summary>
		/// Set on left mouse down and possibly changed while dragging; OnMouseUp and DrawOverlay
		/// read it to choose how the drag is handled and drawn.
		/// </summary>
		PickState currentPickState;
		IElementHandler elementHandler;
		string hiddenLayerName;
		bool leftMouseDown;
		Point mouseDownLocation;
		Point mouseLocation;

		/// <summary>
		/// True while hidden elements are being shown; while set, HideEntity treats every
		/// non-toggle call as a hide.
		/// </summary>
		bool tempShowHidden;
		string textLayerName;
		string gridLinesLayerName;

		public PrefabViewport()
		{
			// Prepared once so callers can switch to a plain white background with
			// SwapBackgroundSettings and back with OriginalBackgroundSettings.
			AllWhiteBackgroundSettings = new BackgroundSettings((backgroundStyleType)1, Color.White, Color.White, Color.White, 100, null, (colorThemeType)1, 0.2);
		}

		/// <summary>
		/// Returns a new read-only wrapper around the live list on each call, so later loads show
		/// through an existing wrapper.
		/// </summary>
		public ReadOnlyCollection<PrefabBlockReference> AllEntities => new ReadOnlyCollection<PrefabBlockReference>(allEntities);

		public ReadOnlyCollection<BlockReference> FloorEntities => new ReadOnlyCollection<BlockReference>(floorEntities);

		/// <summary>
		/// Background settings that are all white
		/// </summary>
		public BackgroundSettings AllWhiteBackgroundSettings { get; }

		/// <summary>
		/// Wheter or not an entity can be selected by clicking on it with the left mouse button.
		/// </summary>
		[Category("Entity Selection")]
		[Description("Wheter or not an entity can be selected by clicking on it with the left mouse button.")]
		public bool ClickToSelect { get; set; }


		public bool ElementDragMode { get; set; }

		/// <summary>
		/// Collection&lt;T&gt; built from an IList wraps that list rather than copying it, so
		/// changes made through this property change allEntities.
		/// </summary>
		[Browsable(false)]
		public Collection<PrefabBlockReference> ImpactEntities => new Collection<PrefabBlockReference>(allEntities);

		[Browsable(false)]
		public string MouseToolTip { get; set; }

		/// <summary>
		/// Wheter or not several entities can be selected while holding down the 'Control' key.
		/// </summary>
		[Browsable(true)]
		[Category("Entity Selection")]
		[Description("Wheter or not several entities can be selected while holding down the 'Control' key.")]
		public bool MultiSelect { get; set; }

		public BackgroundSettings OriginalBackgroundSettings { get; set; }

		/// <summary>
		/// Unlike AllEntities, this is a snapshot: ToList copies the currently selected entities at
		/// the time of the call.
		/// </summary>
		[Browsable(false)]
		public ReadOnlyCollection<PrefabBlockReference> SelectedEntities =>
			new ReadOnlyCollection<PrefabBlockReference>(allEntities.Where(entity => entity.Selected).ToList());

		/// <summary>
		/// While true, left-button picking and drawing of the selection box are suppressed.
		/// </summary>
		public bool IsEditingClippingPlane { get; set; }

		/// <summary>
		/// Groups references by ElementGuid: it sorts by the guid and closes a group each time the
		/// guid changes, so guids A, A, B give {A: [a1, a2], B: [b1]}.
		/// </summary>
		public Dictionary<Guid, List<PrefabBlockReference>> GetIdDictionaryBlockReferences()
		{
			var entities = allEntities.OrderBy(x => x.ElementGuid).ToList();
			Dictionary<Guid, List<PrefabBlockReference>> dictionary = new Dictionary<Guid, List<PrefabBlockReference>>();
			List<PrefabBlockReference> tempList = new List<PrefabBlockReference>();
			Guid? currentGuid = Guid.Empty;
			foreach (PrefabBlockReference blockRef in entities)
			{
				// A group is stored only once it has members, so the first iteration, where
				// currentGuid is still the start value, adds nothing.
				if (blockRef.ElementGuid != currentGuid && tempList.Any())
				{
					dictionary.Add(currentGuid.GetValueOrDefault(), tempList);
					tempList = new List<PrefabBlockReference>();
				}

				tempList.Add(blockRef);
				currentGuid = blockRef.ElementGuid;
			}

			// The loop only stores a group when the next guid differs, so the last run is added
			// here.
			if (!dictionary.ContainsKey(currentGuid.GetValueOrDefault()))
				dictionary.Add(currentGuid.GetValueOrDefault(), tempList);
			return dictionary;
		}

		/// <summary>
		///     Clears and re-adds the original clipping planes based on the bounding box of the viewport
		/// </summary>
		public void ResetClippingPlanes()
		{
			// Each plane sits 1000 units beyond the largest box extent on its axis; for example, a
			// highest Z of 3000 puts the XY plane at 4000. Max over nullable values gives null for
			// an empty sequence, so the offset then falls back to 0.
			var height = Entities?.Max(o => o.BoxMax?.Z) + 1000;
			double depth = Entities?.Max(o => o.BoxMax?.Y)+1000 ?? 0;
			double width = Entities?.Max(o => o.BoxMax?.X)+1000 ?? 0;

			// Each plane is reset to its base orientation, given a capping color, moved to the
			// computed offset, then cancelled and left inactive until a user turns it on.
			ClippingPlane1.Plane = Plane.XY;
			ClippingPlane1.CappingColor = Color.Red;
			ClippingPlane1.Plane.Translate(0,0,height ?? 0);
			ClippingPlane1.Cancel();
			ClippingPlane1.Active = false;

			ClippingPlane2.Plane = Plane.ZX;
			ClippingPlane2.CappingColor = Color.Green;
			ClippingPlane2.Plane.Translate(0,depth,0);
			ClippingPlane2.Cancel();
			ClippingPlane2.Active = false;

			ClippingPlane3.Plane = Plane.YZ;
			ClippingPlane3.CappingColor = Color.Blue;
			ClippingPlane3.Plane.Translate(width,0,0);
			ClippingPlane3.Cancel();
			ClippingPlane3.Active = false;

			Invalidate();
		}


		/// <summary>
		/// Marks the references as floors and adds them to the scene; UpdateFloorsVisibility later
		/// shows or hides them by level.
		/// </summary>
		public void AddFloorEntity(List<BlockReference> entityList)
		{
			// The filter ignores the element and tests only the layer name, so either every
			// reference moves to the floors layer or, before CreateLayers has run, none does.
			foreach (var blockReference in entityList.Where(blockReference =>
				         !string.IsNullOrEmpty(floorsLayerName)))
				blockReference.LayerName = floorsLayerName;

			floorEntities.AddRange(entityList);
			Entities.AddRange(entityList);
		}

		public void AddGridLinesEntities(List<BlockReference> entityList)
		{
			// The grid lines layer is turned off in CreateLayers, so these stay invisible until
			// something turns that layer on.
			foreach (var blockReference in entityList)
				blockReference.LayerName =gridLinesLayerName;

			Entities.AddRange(entityList);
		}

		/// <summary>
		/// Loads element references, first putting each on a layer named after its Level and
		/// creating any layer that does not exist yet. It then replaces earlier references with the
		/// same BlockName and reapplies the handler's selection to the new set. Always returns
		/// true.
		/// </summary>
		public bool AddImpactEntity(List<PrefabBlockReference> entityList)
		{
			// The set mirrors Layers so that a Level shared by several entities creates its layer
			// only once.
			HashSet<string> availableLayers = new HashSet<string>(Layers.Select(x => x.Name));
			foreach (var level in entityList.Select(x => x.Level).Distinct())
				if (!availableLayers.Contains(level))
				{
					Layers.Add(new Layer(level));
					availableLayers.Add(level);
				}

			foreach (var block in entityList)
			{
				// OriginalLayerName keeps the level layer so the entity can be put back on it
				// after it has been moved to the hidden layer.
				block.LayerName = block.Level;
				block.OriginalLayerName = block.Level;
			}

			// Entities are matched by BlockName. Any existing reference whose BlockName appears in
			// the new list is removed from allEntities and the viewport first, so reloading an element
			// replaces it rather than duplicating it.
			Dictionary<string, int> indexMap = new Dictionary<string, int>(allEntities.Count);
			// With duplicate BlockNames in allEntities, the later index overwrites the earlier, so
			// only the last match is removed.
			for (int i = 0; i < allEntities.Count; i++) indexMap[allEntities[i].BlockName] = i;
			List<int> indicesToRemove = new List<int>();

			foreach (PrefabBlockReference block in entityList)
				if (indexMap.TryGetValue(block.BlockName, out int idx) && !indicesToRemove.Contains(idx))
					indicesToRemove.Add(idx);
			if (indicesToRemove.Count > 0)
			{
				indicesToRemove.Sort();
				// Removing from the highest index down keeps the lower indexes valid; for indices
				// [4, 1], sorted to [1, 4], index 4 goes first, then 1.
				for (int i = indicesToRemove.Count - 1; i >= 0; i--)
				{
					Entities.Remove(allEntities[indicesToRemove[i]]);
					allEntities.RemoveAt(indicesToRemove[i]);
				}
			}

			// The new references are added to allEntities before the selection is reapplied, so
			// the handler's change event can mark them Selected.
			allEntities.AddRange(entityList);

			// The selection is kept as guids and then cleared and reselected, so the new
			// references pick up the Selected state of the ones they replaced.
			List<Guid> tempSelection = elementHandler.GetSelection().ToList();
			ClearSelection();
			elementHandler.Select(tempSelection);

			Entities.AddRange(entityList);
			return true;
		}

		/// <summary>
		/// Adds text labels to the viewport, which are organized in their on layer
		/// </summary>
		/// <param name="collection"></param>
		public void AddTextTags(IEnumerable<Text> collection)
		{
			// An existing list is used as is; any other sequence is materialized once so it is not
			// enumerated twice.
			var textEnumerable = collection as IList<Text> ?? collection.ToList();

			foreach (var text in textEnumerable)
				text.LayerName = textLayerName;

			Entities.AddRange(textEnumerable);
		}

		/// <summary>
		///     Clears viewport and clears all local configuration collections connected to the old entities in the viewport.
		/// </summary>
		public new void Clear()
		{
			// After the base clear, the local lists are reset so they match the emptied scene.
			// CreateLayers then adds the four utility layers again and stores their names.
			base.Clear();
			ClearSelection();
			hiddenEntities.Clear();
			allEntities.Clear(); 
			floorEntities.Clear();
			CreateLayers();
		}

		/// <summary>
		///     Clears current selection of entities.
		/// </summary>
		public void ClearSelection()
		{
			// Before SetElementHandler has run there is nothing to deselect, so the method just
			// returns.
			if (elementHandler == null)
				return;
			elementHandler.DeselectAll();
			Invalidate();
		}

		/// <summary>
		///     Helper method to quickly get an IElement from the viewport.
		/// </summary>
		/// <param name="elementId"></param>
		/// <returns></returns>
		public PrefabBlockReference GetEntity(Guid elementId) => allEntities.Find(x => x.ElementGuid == elementId);

		/// <summary>
		/// Unknown ids are skipped. The bounding box is recomputed so zoom fit ignores hidden
		/// elements. Always returns true.
		/// </summary>
		public bool HideById(IEnumerable<Guid> id, bool hide)
		{
			foreach (var element in id)
			{
				var ent = GetEntity(element);
				if (ent != null)
					HideEntity(ent, hide);
			}

			Entities.UpdateBoundingBox();
			Invalidate();
			return true;
		}


		public void HideSelection(bool hide)
		{
			// SelectedEntities is a copied list, so HideEntity can change the hidden list while
			// this loop runs.
			foreach (var ent in SelectedEntities)
				HideEntity(ent, hide);

			// Floors are refreshed after hiding, so a level with no visible element left loses its
			// floor.
			UpdateFloorsVisibility();
			Entities.UpdateBoundingBox();
			Invalidate();
		}


		/// <summary>
		///     Clears the viewport and applies the display, light and mouse movement settings.
		/// </summary>
		/// <returns></returns>
		public new bool Initialize()
		{
			// Clear runs first, so the utility layers exist before any settings are applied.
			Clear();

			// The current background of the first viewport is copied so it can be restored after a
			// switch to AllWhiteBackgroundSettings.
			var originalBGSettings = new BackgroundSettings
			{
				StyleMode = Viewports[0].Background.StyleMode,
				TopColor = Viewports[0].Background.TopColor,
				BottomColor = Viewports[0].Background.BottomColor,
				Image = Viewports[0].Background.Image,
				IntermediateColor = Viewports[0].Background.IntermediateColor,
				IntermediateColorPosition = Viewports[0].Background.IntermediateColorPosition
			};
			OriginalBackgroundSettings = originalBGSettings;

			// Labels stay off by default and hide themselves automatically.
			AutoHideLabels = true;
			ShowLabels = false;

			// Entity selection settings
			ClickToSelect = true;
			MultiSelect = true;
			// With no action mode set, OnMouseDown treats a left press as a selection pick.
			ActionMode = actionType.None;
			Cursor = Cursors.No;

			// Viewport settings.
			InitialView = viewType.Isometric;
			OriginSymbol.Visible = false;
			SelectionColor = Color.FromArgb(255, 218, 165, 32);

			// Grid
			Grid.AlwaysBehind = false;
			Grid.AutoSize = true;
			Grid.ColorAxisX = Color.Black;
			Grid.ColorAxisY = Color.Black;
			Grid.Step = 1000;
			Grid.Visible = false;
			Grid.MajorLineColor = Color.FromArgb(255, 85, 85, 85);
			Grid.MajorLinesEvery = 5;

			// Wireframe display mode settings
			Wireframe.EdgeColor = Color.Black;
			Wireframe.EdgeColorMethod = edgeColorMethodType.ByEntity;
			Wireframe.EdgeThickness = 1;
			Wireframe.ShowEdges = true;
			Wireframe.ShowInternalWires = true;
			Wireframe.SilhouettesDrawingMode = silhouettesDrawingType.Realtime;
			Wireframe.SilhouetteThickness = 1;

			// Hidden display mode settings
			HiddenLines.EdgeColor = Color.Black;
			HiddenLines.EdgeColorMethod = edgeColorMethodType.Custom;
			HiddenLines.EdgeThickness = 1;
			HiddenLines.ShowEdges = true;
			HiddenLines.ShowInternalWires = false;
			HiddenLines.SilhouettesDrawingMode = silhouettesDrawingType.None;
			HiddenLines.SilhouetteThickness = 1;
			HiddenLines.ColorMethod = hiddenLinesColorMethodType.UseBackFaceColor;
			HiddenLines.WireColorMethod = edgeColorMethodType.ByEntity;

			// Shaded display mode settings
			Shaded.EdgeColor = Color.Black;
			Shaded.EdgeColorMethod = edgeColorMethodType.Custom;
			Shaded.EdgeThickness = 1;
			Shaded.ShowEdges = true;
			Shaded.ShowInternalWires = false;
			Shaded.SilhouettesDrawingMode = silhouettesDrawingType.None;
			Shaded.ShadowMode = shadowType.GroundShadow | shadowType.SimpleShadow;
			Shaded.SilhouetteThickness = 1;

			// Rendered display mode settings
			Rendered.EdgeColor = Color.Black;
			Rendered.EdgeColorMethod = edgeColorMethodType.Custom;
			Rendered.EdgeThickness = 1;
			Rendered.ShowEdges = true;
			Rendered.ShowInternalWires = false;
			Rendered.SilhouettesDrawingMode = silhouettesDrawingType.None;
			Rendered.SilhouetteThickness = 1;
			Rendered.PlanarReflections = false;
			Rendered.RealisticShadowQuality = realisticShadowQualityType.Medium;
			Rendered.ShadowMode = shadowType.GroundShadow | shadowType.SimpleShadow;
			Rendered.EnvironmentMapping = false;

			// Lights
			Light1.Active = true;
			Light1.Color = Color.FromArgb(255, 220, 220, 220);
			Light1.Direction = new Vector3D(1, 0.8, -0.5);
			Light1.Specular = Color.Black;
			Light1.Stationary = true;

			Light2.Active = false;
			Light3.Active = false;

			Light4.Active = true;
			Light4.Color = Color.FromArgb(255, 200, 200, 200);
			Light4.Direction = new Vector3D(0, 1, 0);
			Light4.Specular = Color.Black;
			Light4.Stationary = true;

			// Custom movement
			Pan.MouseButton = new MouseButton(MouseButtons.Middle);
			// Middle button pans, Control plus middle rotates around the cursor position and Shift
			// plus middle zooms, which leaves the left button free for picking.
			Rotate = new RotateSettings(new MouseButton(MouseButtons.Middle, modifierKeys.Control), 0.5, true, 1,
				rotationType.Turntable, rotationCenterType.CursorLocation);
			Zoom = new ZoomSettings(new MouseButton(MouseButtons.Middle, modifierKeys.Shift), 1, true,
				zoomStyleType.Centered, false, 1, Color.DeepSkyBlue);

			ForceHardwareAcceleration = true;


			return true;
		}

		/// <summary>
		///     Hides all entities in the viewport except the ones with ID's contained in param collection
		/// </summary>
		/// <param name="collection">Id's of entities that should not be hidden</param>
		public void IsolateById(IEnumerable<Guid> collection)
		{
			// tempShowHidden is reset first, because while it is true HideEntity hides every
			// entity and the ids asked for would not stay visible.
			tempShowHidden = false;
			hiddenEntities.Clear();
			// Every element whose guid is not in this list is hidden; each other element is shown
			// and removed from the hidden list.
			List<Guid> visibleIds = new List<Guid>(collection);

			foreach (var entity in allEntities)
				HideEntity(entity, !visibleIds.Contains(entity.ElementGuid));

			UpdateFloorsVisibility();
			Entities.UpdateBoundingBox();
			Invalidate();
		}

		/// <summary>
		///     Hides all entities in the viewport that are not currently selected.
		/// </summary>
		public void IsolateSelection()
		{
			// Selected elements are shown and all others are hidden; tempShowHidden is reset first
			// for the same reason as in IsolateById.
			tempShowHidden = false;
			hiddenEntities.Clear();
			foreach (var entity in allEntities)
				HideEntity(entity, !entity.Selected);

			UpdateFloorsVisibility();
			Entities.UpdateBoundingBox();
			Invalidate();
		}

		/// <summary>
		/// The viewport never sets Selected on its own; it waits for this handler's change event,
		/// which OnElementHandlerSelectionChanged applies.
		/// </summary>
		public void SetElementHandler(IElementHandler elementHandler)
		{
			this.elementHandler = elementHandler;
			this.elementHandler.ElementSelectionChangedEvent += OnElementHandlerSelectionChanged;
		}

		/// <summary>
		///     Swaps background color with some other color.
		/// </summary>
		/// <param name="settings"></param>
		public void SwapBackgroundSettings(BackgroundSettings settings)
		{
			// Only the first viewport's background is replaced.
			Viewports[0].Background = settings;
		}

		/// <summary>
		///     Toggles visibility of elements with VisibilityOption = Hide on and off
		/// </summary>
		/// <param name="showHidden">shows hidden if true, otherwise not</param>
		public void ToggleHiddenEntities(bool showHidden)
		{
			// Work is done only when the requested state differs from the current one, so calling
			// it twice with the same value changes nothing but the bounding box.
			var didChange = tempShowHidden != showHidden;
			tempShowHidden = showHidden;

			if (didChange)
			{
				// The temporary list is rebuilt on each real change and filled only when switching
				// to showing hidden elements.
				tempHiddenEntities.Clear();
				// Also make sure not to hide user's HIDE overriden entities
				foreach (var entity in allEntities)
					if (hiddenEntities.Contains(entity))
					{
						// Entities already in the hidden list are restored to their own layer and
						// taken off that list; toggleMode stops tempShowHidden from forcing a
						// hide.
						HideEntity(entity, false, true);
					}
					else
					{
						// All other entities are moved to the hidden layer and added to the hidden
						// list.
						HideEntity(entity, true, true);
						if (showHidden) tempHiddenEntities.Add(entity);
					}
			}

			Entities.UpdateBoundingBox();
		}

		public void UnHideAllEntities()
		{
			// Each entity goes back to its original layer and takes its color from that layer, and
			// its tags move back to the text layer.
			foreach (var entity in hiddenEntities)
			{
				entity.ResetLayer();
				entity.ColorMethod = colorMethodType.byLayer;
				if (entity.Tags != null)
					entity.Tags.LayerName = textLayerName;
			}

			// The hidden list is cleared after the loop, because clearing it inside the loop would
			// change the list being enumerated.
			hiddenEntities.Clear();

			UpdateFloorsVisibility();

			Entities.UpdateBoundingBox();
			Invalidate();
		}

		/// <summary>
		/// Explicitely makes hidden entities visible again
		/// </summary>
		/// <param name="entities"></param>
		public void UnHideEntities(IEnumerable<Guid> entities)
		{
			HideById(entities, false);
		}


		public List<Guid> GetAllHiddenEntities()
		{
			var hiddenList = new List<Guid>();
			// The result lists temporarily hidden guids first, then the hidden list; a guid in
			// both lists appears twice.
			hiddenList.AddRange(tempHiddenEntities.Select(x => x.ElementGuid));
			hiddenList.AddRange(hiddenEntities.Select(x => x.ElementGuid));
			return hiddenList;
		}

		public List<Guid> GetAllVisibleEntities()
		{
			// An element counts as visible when its guid is in neither hidden list.
			return AllEntities.Where(x => !GetAllHiddenEntities().Contains(x.ElementGuid)).Select(x => x.ElementGuid)
				.ToList();
		}

		#region Overrides

		protected override void DrawOverlay(DrawSceneParams myParams)
		{
			base.DrawOverlay(myParams);
			// The overlay uses a bottom-left origin, so the mouse Y is flipped with Height minus
			// Y.
			if (!string.IsNullOrEmpty(MouseToolTip))
				DrawText(mouseLocation.X, Height - mouseLocation.Y, MouseToolTip, SystemFonts.DefaultFont, Color.Black,
					Color.FromArgb(183, 171, 224), ContentAlignment.BottomRight);

			// A banner shows while hidden elements are on display.
			if (tempShowHidden)
				DrawText(20, Height - 30, "  < Showing Hidden Elements >", SystemFonts.DefaultFont, Color.Black,
					orangeColor, ContentAlignment.BottomLeft);

			if (leftMouseDown)
			{
				// While a clipping plane is being edited, no selection shape is drawn.
				if (IsEditingClippingPlane)
					return;
				switch (currentPickState)
				{
					case PickState.Crossing:
						DrawSelectionBox(mouseDownLocation, mouseLocation, Color.DarkGreen, true, true);
						break;
					case PickState.Enclosed:
						DrawSelectionBox(mouseDownLocation, mouseLocation, Color.DarkBlue, true);
						break;
					case PickState.Line:
						DrawLine(mouseDownLocation, mouseLocation, Color.DarkGreen);
						break;
				}
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// && binds tighter than ||, so Delete is swallowed with any modifiers, while C and X
			// are swallowed only with Control alone; returning early keeps the base viewport from
			// acting on them.
			if (e.KeyCode == Keys.Delete || (e.KeyCode == Keys.C || e.KeyCode == Keys.X) && e.Modifiers == Keys.Control)
			{
				e.Handled = true;
				return;
			}

			if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
			{
				// Control+A selects every element not in the hidden list; elements on the
				// temporary hidden list are still included.
				var selected = ImpactEntities.Where(element => !hiddenEntities.Contains(element))
					.Select(element => element.ElementGuid);
				elementHandler.ChangeSelection(selected, null);
				e.Handled = true;
				Invalidate();
				return;
			}

			// Escape clears the selection and then falls through to the base handler.
			if (e.KeyCode == Keys.Escape)
			{
				ClearSelection();
				e.Handled = true;
				Invalidate();
			}

			base.OnKeyDown(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// A middle-button double click fits the drawing; a single middle press is left to the
			// base class for panning.
			if (e.Button == MouseButtons.Middle && e.Clicks > 1)
			{
				// Double middle-click centers and fits drawing
				ZoomFit();
			}
			else if (e.Button == MouseButtons.Left && ActionMode == actionType.None && !ViewCubeIcon.Contains(e.Location) && !IsEditingClippingPlane)
			{
				// The press is recorded only when no viewport action is running, the view cube was
				// not hit and no clipping plane is being edited; mouse move and mouse up then act
				// on this flag.
				leftMouseDown = true;
				mouseDownLocation = e.Location;

				// Handle select mode
				if (Keyboard.Modifiers.HasFlag(System.Windows.Input.ModifierKeys.Shift))
					currentPickState = PickState.Line;
				else
					currentPickState = PickState.Pick;
			}

			// The base handler runs after the press is recorded, so its own handling of the same
			// event still runs.
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			// A drag of an element cancels the pending selection, so the later mouse up selects
			// nothing.
			if (ElementDragMode)
			{
				leftMouseDown = false;
				return;
			}

			if (leftMouseDown)
			{
				mouseLocation = e.Location;

				// Only horizontal movement picks the box mode: more than 10 pixels right makes it
				// Enclosed and more than 10 left makes it Crossing. Once a box mode is set, moving
				// back inside that range keeps it.
				var horDistance = mouseLocation.X - mouseDownLocation.X;

				// If no line selection mode is active, check for 'enclosed' or 'crossing' mode on sufficient mouse movement
				if (currentPickState != PickState.Line)
					if (horDistance > 10)
						currentPickState = PickState.Enclosed;
					else if (horDistance < -10)
						currentPickState = PickState.Crossing;


				// The frame is repainted and swapped at once so the selection shape follows the
				// cursor during the drag.
				PaintBackBuffer();
				SwapBuffers();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// While dragging an element, a mouse up ends the pending pick without changing the
			// selection.
			if (ElementDragMode)
			{
				leftMouseDown = false;
				return;
			}

			if (leftMouseDown)
			{
				leftMouseDown = false;
				Invalidate();

				// Hits are collected as indexes into Entities and turned into element guids below.
				var entitiesToAdd = new List<int>();

				var endPoint = e.Location;
				var horDistance = endPoint.X - mouseDownLocation.X;
				var verDistance = endPoint.Y - mouseDownLocation.Y;

				// The points are normalized so p1 is the top-left corner; for a click with no
				// movement, p1 is the click point itself.
				var p1 = endPoint;
				var p2 = mouseDownLocation;
				NormalizeBox(ref p1, ref p2);
				switch (currentPickState)
				{
					case PickState.Pick:
						// A single pick uses p1, so a small drag that stayed in Pick mode picks at
						// the box's top-left corner, not where the button came up.
						var entityId = GetEntityUnderMouseCursor(p1, true);
						if (entityId != -1)
							entitiesToAdd.Add(entityId);
						break;
					case PickState.Line:
						// The line uses the raw press and release points, because its direction
						// matters and a normalized box would change it.
						entitiesToAdd = GetElementsByLine(mouseDownLocation, endPoint);
						break;
					case PickState.Enclosed:
						// A box with zero width or height selects nothing.
						if (horDistance != 0 && verDistance != 0)
							entitiesToAdd.AddRange(GetAllEnclosedEntities(new Rectangle(p1,
								new Size(Math.Abs(horDistance), Math.Abs(verDistance)))));
						break;
					case PickState.Crossing:
						if (horDistance != 0 && verDistance != 0)
							entitiesToAdd.AddRange(GetAllCrossingEntities(new Rectangle(p1,
								new Size(Math.Abs(horDistance), Math.Abs(verDistance))), true));
						break;
				}

				// A pick that hits nothing deselects every selected element.
				if (entitiesToAdd.IsNullOrEmpty())
				{
					elementHandler.ChangeSelection(null,
						SelectedEntities.Select(o => o.ElementGuid));
					return;
				}

				// With Control held, each hit toggles: elements not yet selected are selected, and
				// selected ones are deselected. Only PrefabBlockReference hits count here.
				if (Keyboard.Modifiers.HasFlag(System.Windows.Input.ModifierKeys.Control))
				{
					var entitiesToSelect = new List<Guid>();
					var entitiesToDeselect = new List<Guid>();
					foreach (var lastEntityId in entitiesToAdd)
						if (Entities[lastEntityId] is PrefabBlockReference entity)
						{
							entitiesToSelect.Add(entity.ElementGuid);
							if (entity.Selected)
							{
								entitiesToDeselect.Add(entity.ElementGuid);
								entitiesToSelect.RemoveAll(o => o == entity.ElementGuid);
							}
						}

					elementHandler.ChangeSelection(entitiesToSelect, entitiesToDeselect);
				}
				else
				{
					// Without Control the current selection is dropped first, then the hits are
					// sent as the new selection; a hit still marked Selected goes into both lists.
					elementHandler.ChangeSelection(null,
						SelectedEntities.Select(o => o.ElementGuid));

					var elementsToDeselect = new List<Guid>();
					var elementsToSelect = new List<Guid>();

					// Indexes beyond the entity count are skipped.
					foreach (var lastEntityId in entitiesToAdd)
						if (Entities.Count > lastEntityId)
							switch (Entities[lastEntityId])
							{
								case PrefabBlockReference prefabBlockReference:
									elementsToSelect.Add(prefabBlockReference.ElementGuid);
									if (prefabBlockReference.Selected)
										elementsToDeselect.Add(prefabBlockReference.ElementGuid);
									break;
								// A clicked text label selects the element stored in its
								// EntityData.
								case Text text when text.EntityData is PrefabBlockReference tag:
									elementsToSelect.Add(tag.ElementGuid);
									if (tag.Selected)
										elementsToDeselect.Add(tag.ElementGuid);
									break;
							}

					elementHandler.ChangeSelection(elementsToSelect, elementsToDeselect);
				}
			}

			Invalidate();
		}

		#endregion

		#region Methods

		private void CreateLayers()
		{
			// -----------------------------------------------------------------------------------------------------
			// hidden entities
			var hidden = new Layer("Hidden");
			// Each layer's name is stored in a field so the Add and Hide methods can assign
			// entities to it.
			Layers.Add(hidden);
			hiddenLayerName = hidden.Name;

			// text layer
			var text = new Layer("Text");
			Layers.Add(text);
			textLayerName = text.Name;

			// floors layer
			var floors = new Layer("Floors");
			Layers.Add(floors);
			floorsLayerName = floors.Name;

			// Grid lines layer
			var gridLineLayer = new Layer("GridLines");
			Layers.Add(gridLineLayer);
			gridLinesLayerName = gridLineLayer.Name;

			// -----------------------------------------------------------------------------------------------------

			Layers.TurnOff(hiddenLayerName);
			// All four utility layers start turned off: the hidden layer keeps hidden entities out
			// of view, and text, floors and grid lines appear only when a caller turns them on.
			Layers.TurnOff(textLayerName);
			Layers.TurnOff(floorsLayerName);
			Layers.TurnOff(gridLinesLayerName);
		}

		private void DrawLine(Point p1, Point p2, Color color)
		{
			// Y is flipped into the render context's bottom-up coordinates, as in
			// DrawSelectionBox.
			p1.Y = Height - p1.Y;
			p2.Y = Height - p2.Y;

			// The view frame is read as left, bottom, width and height, which gives the edges used
			// for clamping.
			var viewArea = Viewports[ActiveViewport].GetViewFrame();

			var lastWinningLeft = viewArea[0];
			var lastWinningTop = viewArea[1] + viewArea[3];
			var lastWinningRight = lastWinningLeft + viewArea[2];
			var lastWinningBottom = viewArea[1];

			// The end point is clamped to the right and top edges and the start point to the left
			// and bottom, each one pixel inside the frame.
			if (p2.X > lastWinningRight - 1) p2.X = lastWinningRight - 1;
			if (p2.Y > lastWinningTop - 1) p2.Y = lastWinningTop - 1;

			if (p1.X < lastWinningLeft + 1) p1.X = lastWinningLeft + 1;
			if (p1.Y < lastWinningBottom + 1) p1.Y = lastWinningBottom + 1;


			// Both ends move one pixel right and one down before drawing.
			var topLeft = new Point2D(p1.X + 1, p1.Y - 1);
			var bottomRight = new Point2D(p2.X + 1, p2.Y - 1);

			// The line is drawn three pixels thick, then the size is set back to 1 so later
			// drawing is not affected.
			renderContext.SetLineSize(3, true, false);
			renderContext.DrawLine(topLeft, bottomRight);
			renderContext.SetLineSize(1, true, false);
		}

		private void DrawSelectionBox(Point p1, Point p2, Color transparentColor, bool drawBorder = false,
			bool dottedBorder = false)
		{
			// flips y
			p1.Y = Height - p1.Y;
			// After the Y flip the points are normalized, so p1 is the lower-left corner and p2
			// the upper-right; the clamping below depends on that order.
			p2.Y = Height - p2.Y;
			NormalizeBox(ref p1, ref p2);


			// Same frame clamping as DrawLine: the box is kept one pixel inside the active
			// viewport's edges.
			var viewArea = Viewports[ActiveViewport].GetViewFrame();

			var lastWinningLeft = viewArea[0];
			var lastWinningTop = viewArea[1] + viewArea[3];
			var lastWinningRight = lastWinningLeft + viewArea[2];
			var lastWinningBottom = viewArea[1];

			// Only p2 can pass the right or top edge and only p1 the left or bottom edge, because
			// the points were normalized.
			if (p2.X > lastWinningRight - 1) p2.X = lastWinningRight - 1;
			if (p2.Y > lastWinningTop - 1) p2.Y = lastWinningTop - 1;

			if (p1.X < lastWinningLeft + 1) p1.X = lastWinningLeft + 1;
			if (p1.Y < lastWinningBottom + 1) p1.Y = lastWinningBottom + 1;

			// The fill uses the given color at alpha 40, so entities stay visible underneath it.
			renderContext.SetState(blendStateType.BlendAlphaToCoverage | blendStateType.BlendFactor);
			renderContext.SetColorWireframe(Color.FromArgb(40, transparentColor.R, transparentColor.G, transparentColor.B));
			renderContext.SetState(rasterizerStateType.Ccw | rasterizerStateType.Solid);

			var width = p2.X - p1.X;
			var height = p2.Y - p1.Y;

			// The quad is inset by one pixel on each side so it sits inside the border.
			renderContext.DrawQuad(new RectangleF(p1.X + 1, p1.Y + 1, width - 1, height - 1));
			renderContext.SetState(blendStateType.BlendDefault);


			// The border reuses the same color at full alpha; when dottedBorder is set, line
			// stippling is turned on around the draw and turned off again after it.
			if (drawBorder)
			{
				renderContext.SetColorWireframe(Color.FromArgb(255, transparentColor.R, transparentColor.G,
					transparentColor.B));

				if (dottedBorder)
				{
					renderContext.SetLineStipple(1, 0x0F0F, Viewports[0].Camera);
					renderContext.EnableLineStipple(true);
				}

				var leftEdge = p1.X;
				var rightEdge = p2.X;

				// add buffer for ortho cameraview, otherwise wont render
				if (renderContext.IsDirect3D)
				{
					leftEdge++;
					rightEdge++;
				}

				// The list holds pairs of points, and each pair is one line segment of the four
				// box edges.
				var points = new List<Point3D>
				{
					new Point3D(leftEdge, p1.Y),
					new Point3D(p2.X, p1.Y),
					new Point3D(rightEdge, p1.Y),
					new Point3D(rightEdge, p2.Y),
					new Point3D(rightEdge, p2.Y),
					new Point3D(leftEdge, p2.Y),
					new Point3D(leftEdge, p2.Y),
					new Point3D(leftEdge, p1.Y)
				};


				renderContext.DrawLines(points.ToArray());

				if (dottedBorder) renderContext.EnableLineStipple(false);
			}
		}

		/// <summary>
		///     Gets all elements connected along a line from start to end mark
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <returns></returns>
		private List<int> GetElementsByLine(Point start, Point end)
		{
			// A zero-length line selects nothing and avoids turning a zero vector into a unit
			// vector.
			if (start.Equals(end))
				return new List<int>();

			// The line is sampled every 2 pixels from its start point, and each sample becomes a 1
			// by 1 crossing box.
			var line = LineSegment2D.NewLineSegment().Point1(start.X, start.Y).Point2(end.X, end.Y);
			var interval = 2;
			var unitVector = line.GetVector().ConvertToUnitVector();
			// For a length of 9, the steps are 0, 2, 4, 6 and 8, giving five samples; numSteps is
			// 4, so the capacity of 5 fits.
			var length = (int)line.GetLength();

			// Preallocate an array for all traversal points.
			var numSteps = length / interval;
			var traversalPoints = new List<Rectangle>(numSteps + 1);

			// The line is sampled only up to the truncated integer length, so the end point is
			// skipped unless the length is a multiple of the interval.
			for (var step = 0; step <= length; step += interval)
			{
				var point = unitVector.DeepCopy().Scale(step).Add(line.Point1);
				traversalPoints.Add(new Rectangle((int)point.X, (int)point.Y, 1, 1));
			}

			// Process each traversal point and collect crossing entities.
			var entitiesToAdd = new List<int>();
			foreach (var traversalPoint in traversalPoints)
				entitiesToAdd.AddRange(GetAllCrossingEntities(traversalPoint, true));

			// Return distinct entities.
			return entitiesToAdd.Distinct().ToList();
		}


		/// <summary>
		///     Hides or unhides an entity
		/// </summary>
		/// <param name="entity">Entity to change visibility</param>
		/// <param name="hide">If true, entity becomes invisible</param>
		private void HideEntity(PrefabBlockReference entity, bool hide, bool toggleMode = false)
		{
			// An entity is hidden if hide is true, or if hidden elements are being shown and the
			// call does not come from ToggleHiddenEntities. So with tempShowHidden on,
			// HideEntity(e, false) still hides e.
			if (hide || tempShowHidden && !toggleMode)
			{
				if (!hiddenEntities.Contains(entity))
					hiddenEntities.Add(entity);

				// The entity and its tags move to the hidden layer, which is turned off, so they
				// disappear without being removed from the scene.
				entity.LayerName = hiddenLayerName;
				if (entity.Tags != null) entity.Tags.LayerName = hiddenLayerName;
			}
			else
			{
				// Restoring removes the entity from the hidden list, resets its layer and puts its
				// tags back on the text layer.
				hiddenEntities.Remove(entity);

				entity.ResetLayer();
				if (entity.Tags != null) entity.Tags.LayerName = textLayerName;
			}

			Invalidate();
		}


		/// <summary>
		/// Reorders two corners so p1 holds the smaller X and Y and p2 the larger; for example,
		/// (50,10) and (20,40) become (20,10) and (50,40).
		/// </summary>
		private static void NormalizeBox(ref Point p1, ref Point p2)
		{
			var left = Math.Min(p1.X, p2.X);
			var upper = Math.Min(p1.Y, p2.Y);

			var right = Math.Max(p1.X, p2.X);
			var lower = Math.Max(p1.Y, p2.Y);

			p1.X = left;
			p1.Y = upper;
			p2.X = right;
			p2.Y = lower;
		}

		/// <summary>
		/// Applies the handler's change to the scene: entities whose guids were added are marked
		/// Selected and those removed are unmarked. Floors named in Storeys are selected and given
		/// alpha 150 while keeping their RGB; floors not named are left as they are.
		/// </summary>
		private void OnElementHandlerSelectionChanged(object sender,
			ElementSelectionChangedEventArgs e)
		{
			// Select/deselect entities added/removed to selection
			ImpactEntities.AsParallel().Where(entity => e.Added.Contains(entity.ElementGuid))
				.ForAll(ent => ent.Selected = true);
			// The two parallel passes each set one flag on distinct entities; the handler's
			// selection itself is not changed here.
			ImpactEntities.AsParallel().Where(entity => e.Removed.Contains(entity.ElementGuid))
				.ForAll(ent => ent.Selected = false);

			var selectedFloorEntities = FloorEntities.Where(x => e.Storeys.Contains(x.BlockName)).ToList();
			selectedFloorEntities.ForEach(x => x.Selected = true);
			selectedFloorEntities.ForEach(x => x.Color = Color.FromArgb(150, x.Color.R, x.Color.G, x.Color.B));
			Invalidate();
		}

		private void UpdateFloorsVisibility()
		{
			// A floor is visible when at least one element not in the hidden list has a Level
			// equal to the floor's BlockName. For example, with elements on L1 and L2 and every L2
			// element hidden, only the L1 floor stays.
			List<string> floorsToShow = ImpactEntities.Except(hiddenEntities).Select(x => x.Level).Distinct().ToList();

			foreach (var entity in floorEntities)
			{
				string floorName = entity.BlockName;
				bool isVisible = floorsToShow.Contains(floorName);
				// This uses the entity's Visible flag rather than the layer, so floors hidden here
				// stay on the floors layer.
				entity.Visible = isVisible;
			}
		}

		#endregion
	}
}
