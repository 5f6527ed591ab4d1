// The start: does Unity's part for the scene PlayFast. It builds and loads the scene, then plays a
// player's actions read from standard input, one a line (see Escena.Accion).
using System;
using UnityEngine;

Application.quitting += () => Environment.Exit(0);
Escena.Iniciar();
string linea;
while((linea = Console.ReadLine()) != null){
	Escena.Accion(linea);
}
