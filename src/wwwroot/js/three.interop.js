// The library's script module: Three.RegisterAsync imports it and calls create(); every wrapper
// then calls the function named by its TypeIdentifier, and the helpers below, on that object.
// The host page maps 'three' and 'three/addons/' in an import map.
import * as THREE from 'three';
import { EXRLoader } from 'three/addons/loaders/EXRLoader.js';
import { FBXLoader } from 'three/addons/loaders/FBXLoader.js';
import { GLTFLoader } from 'three/addons/loaders/GLTFLoader.js';
import { FontLoader } from 'three/addons/loaders/FontLoader.js';
import { SVGLoader } from 'three/addons/loaders/SVGLoader.js';

// Runs f on each point of a shape list made by shapes() below (its curves are all lines).
function eachPoint(list, f) {
	for (const shape of list) {
		for (const path of [shape, ...shape.holes]) {
			for (const curve of path.curves) {
				f(curve.v1);
				f(curve.v2);
			}
			f(path.currentPoint);
		}
	}
}

// The script side of a C# Shape: an array of THREE.Shape (so ShapeGeometry takes it) whose points
// are (X, Z), with scale, translate and computeBoundingBox like a geometry's.
function shapes(list) {
	list.scale = (x, y, z) => eachPoint(list, p => p.set(p.x * x, p.y * z));
	list.translate = (x, y, z) => eachPoint(list, p => p.set(p.x + x, p.y + z));
	list.computeBoundingBox = () => {
		list.boundingBox = new THREE.Box3();
		eachPoint(list, p => list.boundingBox.expandByPoint(new THREE.Vector3(p.x, 0, p.y)));
	};
	return list;
}

// The same outline with its curves replaced by the points along them.
function polygon(shape) {
	const result = new THREE.Shape(shape.getPoints());
	result.holes = shape.holes.map(hole => new THREE.Path(hole.getPoints()));
	return result;
}

function canvas(width, height) {
	const element = document.createElement('canvas');
	element.width = width;
	element.height = height;
	return element;
}

// Once an image is in place: it becomes the material's map, the background mesh takes the
// background material, and the tile manager (a script object, if any) is told.
function imageInPlace(tileManager, texture, material, backgroundMesh, backgroundMaterial) {
	texture.needsUpdate = true;
	material.map = texture;
	material.needsUpdate = true;
	if (backgroundMesh && backgroundMaterial) backgroundMesh.material = backgroundMaterial;
	tileManager?.imageLoaded?.(material, texture);
}

function light(type, colour, intensity, layer) {
	const result = new type(colour, intensity);
	result.layers.set(layer);
	return result;
}

function lineMaterial(type, options, blending, depthTest, transparent, opacity, side) {
	return new type({ ...options, blending, depthTest, transparent, opacity, side });
}

export function create() {
	return {
		get(target, path) {
			const value = path.split('.').reduce((o, key) => o?.[key], target);
			return ArrayBuffer.isView(value) ? Array.from(value) : value;
		},
		set(target, path, value) {
			const keys = path.split('.');
			const last = keys.pop();
			keys.reduce((o, key) => o[key], target)[last] = value;
		},
		setDefaultUp: (x, y, z) => THREE.Object3D.DEFAULT_UP.set(x, y, z),
		setRotation: (target, x, y, z, order) => target.rotation.set(x, y, z, order),
		setScale: (target, x, y, z) => target.scale.set(x, y, z),
		add: (parent, references, count) => parent.add(...references.slice(0, count)),
		remove: (parent, references, count) => parent.remove(...references.slice(0, count)),
		rotateAboutPoint(target, point, axis, angle) {
			const pivot = new THREE.Vector3(point.x, point.y, point.z);
			const direction = new THREE.Vector3(axis.x, axis.y, axis.z).normalize();
			target.position.sub(pivot).applyAxisAngle(direction, angle).add(pivot);
			target.rotateOnWorldAxis(direction, angle);
		},
		resizeOrthographicFrustum(camera, left, right, top, bottom) {
			Object.assign(camera, { left, right, top, bottom });
			camera.updateProjectionMatrix();
		},
		setFrustumFromCamera: (frustum, camera) => frustum.setFromProjectionMatrix(
			new THREE.Matrix4().multiplyMatrices(camera.projectionMatrix, camera.matrixWorldInverse)),

		object: () => new THREE.Object3D(),
		Scene: () => new THREE.Scene(),
		mesh(geometry, material, layer, identifier) {
			const result = new THREE.Mesh(geometry, material ?? undefined);
			if (layer !== undefined) result.layers.set(layer);
			if (identifier !== undefined) result.userData.identifier = identifier;
			return result;
		},
		PerspectiveCamera: (fov, aspect, near, far) => new THREE.PerspectiveCamera(fov, aspect, near, far),
		OrthographicCamera: (left, right, top, bottom, near, far) =>
			new THREE.OrthographicCamera(left, right, top, bottom, near, far),
		Sprite: material => new THREE.Sprite(material ?? undefined),
		Line: (geometry, material) => new THREE.Line(geometry, material),
		LineLoop(geometry, material) {
			const loop = new THREE.LineLoop(geometry, material);
			// Like computeLineDistances, but the distances start with the closing segment, so the
			// last one is the loop's whole length.
			loop.computeLineLoopDistances = () => {
				const position = geometry.attributes.position;
				const point = i => new THREE.Vector3().fromBufferAttribute(position, i);
				const distances = [point(position.count - 1).distanceTo(point(0))];
				for (let i = 1; i < position.count; i++) {
					distances[i] = distances[i - 1] + point(i - 1).distanceTo(point(i));
				}
				geometry.setAttribute('lineDistance', new THREE.Float32BufferAttribute(distances, 1));
				return loop;
			};
			return loop;
		},
		AmbientLight: (colour, intensity, layer) => light(THREE.AmbientLight, colour, intensity, layer),
		DirectionalLight: (colour, intensity, layer) => light(THREE.DirectionalLight, colour, intensity, layer),
		PointLight: (colour, intensity, layer) => light(THREE.PointLight, colour, intensity, layer),
		SpotLight: (colour, intensity, layer) => light(THREE.SpotLight, colour, intensity, layer),
		AxesHelper: size => new THREE.AxesHelper(size),
		BoxHelper: (target, colour) => new THREE.BoxHelper(target, colour),
		Frustum: () => new THREE.Frustum(),
		Raycaster: () => new THREE.Raycaster(),
		WebGlRenderer: (alpha, antialias, preserveDrawingBuffer) =>
			new THREE.WebGLRenderer({ alpha, antialias, preserveDrawingBuffer }),

		BufferGeometry: () => new THREE.BufferGeometry(),
		BoxGeometry: (...args) => new THREE.BoxGeometry(...args),
		CircleGeometry: (...args) => new THREE.CircleGeometry(...args),
		ConeGeometry: (...args) => new THREE.ConeGeometry(...args),
		CylinderGeometry: (...args) => new THREE.CylinderGeometry(...args),
		PlaneGeometry: (...args) => new THREE.PlaneGeometry(...args),
		RingGeometry: (...args) => new THREE.RingGeometry(...args),
		SphereGeometry: (...args) => new THREE.SphereGeometry(...args),
		ShapeGeometry: list => new THREE.ShapeGeometry(list),
		Shape: pairs => shapes([new THREE.Shape(pairs.map(pair => new THREE.Vector2(pair.x, pair.z)))]),

		meshBasicMaterial: (color, map, blending, depthTest, transparent, opacity, side, wireframe) =>
			new THREE.MeshBasicMaterial({
				color, map, blending: blending ?? THREE.NormalBlending, depthTest, transparent, opacity, side, wireframe
			}),
		LineBasicMaterial: (color, linewidth, ...rest) =>
			lineMaterial(THREE.LineBasicMaterial, { color, linewidth }, ...rest),
		LineDashedMaterial: (dashSize, gapSize, color, ...rest) =>
			lineMaterial(THREE.LineDashedMaterial, { dashSize, gapSize, color }, ...rest),
		SpriteMaterial: (color, map, depthTest, transparent) =>
			new THREE.SpriteMaterial({ color, map, depthTest, transparent }),

		Texture(image) {
			const texture = new THREE.Texture(image ?? undefined);
			texture.needsUpdate = !!image;
			return texture;
		},
		DataTexture: () => new THREE.DataTexture(),
		TextTexture(text, width, height, colour, backgroundColour, textAlign, verticalAlign, font, wireframe,
			backgroundVerticalFillPercent, marginTop, marginLeft, icon) {
			const element = canvas(width, height);
			const context = element.getContext('2d');
			// The background is a band of the given percent of the height, centred.
			const band = height * (backgroundVerticalFillPercent ?? 100) / 100;
			context.fillStyle = backgroundColour;
			context.fillRect(0, (height - band) / 2, width, band);
			context.fillStyle = context.strokeStyle = colour;
			if (wireframe) context.strokeRect(0, 0, width, height);
			context.font = font;
			context.textAlign = textAlign;
			context.textBaseline = verticalAlign === 'center' ? 'middle' : verticalAlign;
			const x = { left: marginLeft, center: width / 2 + marginLeft, right: width - marginLeft }[textAlign];
			const y = { top: marginTop, center: height / 2 + marginTop, bottom: height - marginTop }[verticalAlign];
			context.fillText(icon && icon !== 'none' ? `${icon} ${text}` : text, x, y);
			return new THREE.CanvasTexture(element);
		},
		WrappedTextTexture(text, width, height, colour, font, fontSize, textAlign, verticalAlign) {
			const element = canvas(width, height);
			const context = element.getContext('2d');
			context.font = `${fontSize} ${font}`;
			context.fillStyle = colour;
			context.textBaseline = 'top';
			const lines = [[]];
			for (const word of text.split(/\s+/).filter(w => w)) {
				const line = lines[lines.length - 1];
				if (line.length && context.measureText([...line, word].join(' ')).width > width) lines.push([word]);
				else line.push(word);
			}
			const lineHeight = parseFloat(fontSize) * 1.2;
			const top = { Top: 0, Middle: (height - lines.length * lineHeight) / 2, Bottom: height - lines.length * lineHeight }[verticalAlign];
			lines.forEach((words, i) => {
				const y = top + i * lineHeight;
				const rest = width - context.measureText(words.join(' ')).width;
				if (textAlign === 'Justify' && i < lines.length - 1 && words.length > 1) {
					// The room left on the line goes between the words.
					const gap = (width - words.reduce((sum, w) => sum + context.measureText(w).width, 0)) / (words.length - 1);
					let x = 0;
					for (const word of words) {
						context.fillText(word, x, y);
						x += context.measureText(word).width + gap;
					}
				} else {
					context.fillText(words.join(' '), { Center: rest / 2, Right: rest }[textAlign] ?? 0, y);
				}
			});
			return new THREE.CanvasTexture(element);
		},
		// The stops run from the top of the canvas (offset 0) to its bottom (offset 1).
		GradientTexture(width, height, colorStops) {
			const element = canvas(width, height);
			const context = element.getContext('2d');
			const gradient = context.createLinearGradient(0, 0, 0, height);
			for (const stop of colorStops) gradient.addColorStop(stop.offset, stop.color);
			context.fillStyle = gradient;
			context.fillRect(0, 0, width, height);
			return new THREE.CanvasTexture(element);
		},
		setImage(tileManager, texture, material, backgroundMesh, backgroundMaterial, uri) {
			let cancelled = false;
			new THREE.ImageLoader().load(uri, image => {
				if (cancelled) return;
				texture.image = image;
				imageInPlace(tileManager, texture, material, backgroundMesh, backgroundMaterial);
			});
			return { cancel: () => { cancelled = true; } };
		},
		setDataTextureExrImage(tileManager, loader, texture, material, uri) {
			loader.load(uri, loaded => {
				texture.copy(loaded);
				imageInPlace(tileManager, texture, material);
			});
		},

		textureLoader: () => new THREE.TextureLoader(),
		ExrLoader: () => new EXRLoader(),
		FBXLoader: () => new FBXLoader(),
		GLTFLoader: () => new GLTFLoader(),
		FontLoader: () => new FontLoader(),
		SvgLoader: () => new SVGLoader(),
		Font: json => new FontLoader().parse(JSON.parse(json)),
		font: (loader, json) => loader.parse(JSON.parse(json)),
		svg: (loader, markup) =>
			shapes(loader.parse(markup).paths.flatMap(path => path.toShapes(true)).map(polygon))
	};
}
