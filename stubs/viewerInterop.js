// Stand-in for the maker's viewer interop module, which cannot be had: only the three functions
// that FBXLoader.LoadFbxScene, GLTFLoader.LoadGltfScene and Mesh.SubscribeToOnBeforeRender call.
// It does the real work with the three.js loader and objects it is handed.

// A header "Name: value" is sent with the request; progress and the end of the load go to the
// JsProgressWrapper, whose reference is released then.
function load(loader, scene, url, header, progress, layer, modelOf) {
	const colon = header ? header.indexOf(':') : -1;
	if (colon > 0) loader.setRequestHeader({ [header.slice(0, colon).trim()]: header.slice(colon + 1).trim() });
	const complete = error => {
		progress.invokeMethod('Complete', error);
		progress.dispose();
	};
	loader.load(url, result => {
		const model = modelOf(result);
		model.traverse(object => object.layers.set(layer));
		scene.add(model);
		complete(null);
	}, event => {
		if (event.total > 0) progress.invokeMethod('ReportProgress', event.loaded / event.total * 100);
	}, error => complete(String(error?.message ?? error)));
}

export function loadFbxModel(loader, scene, url, header, progress, layer) {
	load(loader, scene, url, header, progress, layer, group => group);
}

export function loadGltfModel(loader, scene, url, header, progress, layer) {
	load(loader, scene, url, header, progress, layer, gltf => gltf.scene);
}

// Each render of the mesh writes its tile to userData.renderedTile, where the viewer reads it.
export function subscribeMeshToOnBeforeRender(mesh, subAssetIndex, level, faceNumber, xIndex, yIndex) {
	mesh.onBeforeRender = () => {
		mesh.userData.renderedTile = { subAssetIndex, level, faceNumber, xIndex, yIndex };
	};
}
