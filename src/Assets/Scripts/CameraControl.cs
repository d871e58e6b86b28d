using UnityEngine;

/// <summary>
/// Component for the jump-point selection camera. It moves between the points in allPt, draws the
/// map and score GUI, and starts a run at the chosen point.
/// </summary>
[System.Serializable]
public class CameraControl : MonoBehaviour {


	
	static public Transform jumpPt; //Ponto dos botões que servirão para o skip na demo
	SmoothFollow Sc; //Script smooth follow para ativar na despedida da câmera
	public Transform[] allPt; //Array de Transforms que contém os pontos envolta do mapa
	static public int next; //Int que armazena o valor do ponto atual
	float buffer; //Float para limitar a velocidade com que os botões passam de um ponto para o outro
	public Transform PlayerChosen; //Transform que armazena o preview da aeronave na seleção
	public Transform GC; //Prefab que instancia o GameControl
	
	public Texture2D fundo; //Texture2D para o fundo do mapa
	public Texture2D logo; //Texture2D para a logo
	public Texture2D map; //Texture2D para o mapa
	public GUISkin style; //GUISkin número 1
	public GUISkin style1; //GUISkin número 2
	public GUISkin style2; //GUISkin número 3
	public GameControl gameControl; //Referênca ao script GameControl
	public int PtSelected; //Int que armazena para qual fase o menu vai redirigir
	
	static public int PathSelected; //Int que armazena o path selecionado
	
	public Texture2D[] Trophys; //Array de Texture2D que armazena as trophys presentes no menu
	private AudioSource Music;
	public AudioClip musicClip;
	public int sss;
	
	public Texture2D yellowDot; //Texture2D do dotMap
	
	public Vector2[] dotPositions; //Array de vector2 que armazena as posições do dotMap
	
	public AudioClip somHover;
	public AudioClip somClick;
	
	private string lastAction = string.Empty;
	public int IMGTrophy; //Int que armazena a imagem da trophy a ser instanciada
	
	
	
	public Texture2D[] setas;//Array de Texture2D que armazena as setas presentes no menu
	
	
	
	public virtual void  Start () {
		// The object tagged pointsControl carries both the music AudioSource and GameControl.
		// Without it the scene reloads scene 0 instead of failing on null below.
		if(!GameObject.FindGameObjectWithTag("pointsControl")){
			Application.LoadLevel(0);
		}else{
		Music = (AudioSource) GameObject.FindGameObjectWithTag("pointsControl").GetComponent("AudioSource");
		// Leaves the intro clip playing across this scene; any other clip is swapped for the menu
		// music.
		if(Music.clip.name != "intro"){//Caso não seja o audio da intro
			Music.Stop();//Pare de tocar
			Music.volume = 1;//Volume colocado como 1
			Music.clip = musicClip;//Música padrão do menu
			Music.Play(); //Toque a música selecionada acima
		}
		Sc = ((SmoothFollow) gameObject.GetComponent("SmoothFollow"));//Atribua à variavel Sc o script SmoothFollow do elemento presente
		buffer = 0;
		PlayerChosen = Selections.modelSelected;
		gameControl = (GameControl) GameObject.FindGameObjectWithTag("pointsControl").GetComponent("GameControl");//Obtenção do multi-script presente nos objetos presentes
		// CrashMenu sets restarted before reloading this scene, so a restart skips the menu and
		// starts straight away at the same point and path.
		if (gameControl.restarted){
			gameControl.restarted = false;
			StartGame(gameControl.GameType);
		}
		
		CalcValores();
		}
	}
	
	public virtual void  Update () {
		// Lerp with a per-frame fraction moves a share of the remaining distance each frame, so
		// the camera eases in and never overshoots.
		transform.position = Vector3.Lerp (transform.position, allPt[next].position, Time.smoothDeltaTime); //Mova a câmera suavemente para o ponto desejado
		transform.rotation = Quaternion.Lerp(transform.rotation, allPt[next].rotation, Time.smoothDeltaTime); //Rotacione a câmera desejado
		
		if(next == -1){//caso o valor da variavel next seja -1
			next = 15;//Ele atribui o valor 15, pois não há ponto -1
		}
		
		// Empty branch used as a dead zone: only an axis value below -0.2 steps left.
		if(Input.GetAxis("Horizontal") >= -0.2f){ //Caso o movimento do controle do X seja maior ou igual -0.2f
			
		}else{
			// buffer holds the earliest time of the next step, so a held stick moves at most one
			// point every 0.5 s.
			if(buffer < Time.time){//E o tempo da variavel buffer seja menor que o tempo em tempo real
				
				// Points wrap within 0..14, so allPt, dotPositions and gameControl.JumpPoints each
				// need at least 15 entries.
				if(next > 0){//E o ponto atual seja maior que 0 pois não há ponto -1
					next --; //Ele vai diminuir o valor do ponto atual, indo para o próximo a ele (no caso, o de -1 ao índice)
				}else{
					next = 14; //Caso contrário, ele vai modificar o ponto atual para 14
				}
				buffer = Time.time + 0.5f; //Nova velocidade de movimento
				// Resets to path 0 because the new point may have fewer paths, and CalcValores
				// indexes ringPaths[PathSelected].
				PathSelected = 0;
				audio.PlayOneShot(somClick);
				CalcValores();
			}
		}
		if(Input.GetAxis("Horizontal") <= 0.2f){//Caso o movimento do controle do X seja menor ou igual que 0.2f
			
		}else{
			if(buffer < Time.time){//Mesmo esquema da condição de cima
				if(next < 14 ){
					next ++;
				}else{
					next = 0;
				}
				buffer = Time.time + 0.5f;
				PathSelected = 0;
				audio.PlayOneShot(somClick);
				CalcValores();
			}
		}
		
		// GetButton fires every frame while held. StartGame disables this component, which stops
		// the repeats once a run starts.
		if(Input.GetButton("Fire3") || Input.GetKeyDown("return")){ //Caso o usuário aperte o botão Fire3 ou pressione a tecla Return ativará o script smooth
			StartGame(gameControl.GameType); //Chamada da função para iniciar o jogo
		}
		// Fire1 is ignored while the left mouse button is held, so clicking the GUI arrows does
		// not leave the scene.
		if((Input.GetButton("Fire1") && !Input.GetMouseButton(0)) || Input.GetKeyDown("escape")){ //Fire1 serve para voltar a seleção
			Application.LoadLevel("Selection"); //Loading da seleção
		}
	}
	
	public virtual void  OnGUI () {
		GUI.DrawTexture (new Rect(0 , 0 , Screen.width, Screen.height), fundo);//Desenho da textura de fundo
		GUI.DrawTexture (new Rect (Screen.width - 430, 10, 413, 112), logo);//Desenho da logo
		GUI.BeginGroup(new Rect (43, 51, 298, 266));//Início do grupo que contém o menu
		GUI.DrawTexture (new Rect (0 , 0 , 298, 266), map);//Desenho da textura contendo o mapa
		// dotPositions are relative to the map group at (43, 51), not the screen.
		GUI.DrawTexture (new Rect (dotPositions[next].x , dotPositions[next].y , 20, 20), yellowDot);//Desenho da textura do dot no mapa
		GUI.EndGroup();
		
		
		// Each label is drawn twice, first black in style2 and then in style1 one or two pixels
		// over, giving a drop shadow. The font sizes set here change the shared skin and carry
		// over to later frames.
		GUI.skin = style2;//Aplicada a skin 3
		GUI.skin.label.normal.textColor = Color.black;
		
		if(gameControl.GameType == 0){
			GUI.Label(new Rect(34, 321, 300, 50), allPt[next].name);
			GUI.Label(new Rect(219 , 321, 300, 50), "Selected");//Desenho das labels presentes na esquerda (Nome do ponto, texto selected e numero de estrelas)
			GUI.Label(new Rect(34, 440, 300, 50), "Best Score");
			GUI.Label(new Rect(69 , 18, 300, 50), "Select your jump point"); //label presenta na parte superior do menu
			// Points with no ring paths have no path buttons, ring count or trophy, and StartGame
			// ignores them in mode 0.
			if(gameControl.JumpPoints[next].ringPaths.Length > 0){
				GUI.Label(new Rect(218 , 356, 300, 50), "Path "+(PathSelected+1)); //Instrução de texto do path atual
			}
			GUI.skin.button.fontSize = 13; //Tamanho da fonte do botão de instrução do path como 13
			if(gameControl.JumpPoints[next].ringPaths.Length > 0){
				if(GUI.Button(new Rect(45, 362, 80, 20), new GUIContent("Path 1    >>", "1"))){ //Caso o botão seja clicado
					PathSelected = 0; //O path 1 sera selecionado
					CalcValores(); //Recalcula o número de estrelas
					audio.PlayOneShot(somClick);
				}
			}else{
				GUI.Label(new Rect(45, 362, 300, 150), "This Jump Point is only \navailable in Score Mode");
			}
			if(gameControl.JumpPoints[next].ringPaths.Length > 1){
				if(GUI.Button(new Rect(45, 383, 80, 20), new GUIContent("Path 2    >>", "2"))){ //Caso o botão seja clicado
					PathSelected = 1; //O path dois será selecionado
					CalcValores();
					audio.PlayOneShot(somClick);
				}
			}
			
			if(gameControl.JumpPoints[next].ringPaths.Length > 2){
				if(GUI.Button(new Rect(45, 404, 80, 20), new GUIContent("Path 3    >>", "3"))){
					PathSelected = 2;
					CalcValores();
					audio.PlayOneShot(somClick);
				}
			}
			GUI.skin.label.fontSize = 35; //Tamanho da fonte 35
			if(gameControl.JumpPoints[next].ringPaths.Length > 0){
				GUI.Label(new Rect(219, 386, 300, 50), gameControl.JumpPoints[next].ringPaths[PathSelected].ringCleared.ToString()+"/"+gameControl.JumpPoints[next].ringPaths[PathSelected].totalRings.ToString()); //Label de estrelas 
			}
			GUI.skin.label.fontSize = 45; //Tamanho da fonte 45
			GUI.Label(new Rect(48 , 470, 700, 60), MyGame.read(gameControl.JumpPoints[next].idcode)); //Label do high-score
			// Set on every GUI pass, so GameControl always knows the highlighted point.
			gameControl.currentJP = next;
			
			GUI.skin.label.fontSize = 25; //Tamanho da fonte 25
			
			GUI.Label(new Rect(Screen.width/2+200 , Screen.height-80, 220, 50), "Press ESC to go back");
			if(gameControl.JumpPoints[next].ringPaths.Length > 0){
				GUI.Label(new Rect(Screen.width/2+200 , Screen.height-50, 200, 50), "Press Enter to Play");
				GUI.skin.label.normal.textColor = Color.white;
				GUI.Label(new Rect(Screen.width/2+202 , Screen.height-52, 200, 50), "Press Enter to Play");
			}
			GUI.skin.label.normal.textColor = Color.white;
			GUI.Label(new Rect(Screen.width/2+202 , Screen.height-82, 220, 50), "Press ESC to go back");
			GUI.skin = style1; //Aplica a skin 2
			
			GUI.Label(new Rect(35 , 321, 300, 50), allPt[next].name);
			GUI.Label(new Rect(220 , 321, 300, 50), "Selected");//Desenho das labels presentes na esquerda (Nome do ponto, texto selected e numero de estrelas)
			GUI.Label(new Rect(35 , 440, 300, 50), "Best Score");
			GUI.Label(new Rect(70 , 18, 300, 50), "Select your jump point"); //label presenta na parte superior do menu
		}
		
		if(gameControl.GameType == 1){
			
			GUI.skin.label.fontSize = 45; //Tamanho da fonte 45
			GUI.Label(new Rect(48 , 428, 700, 60), MyGame.read(gameControl.JumpPoints[next].idcode)); //Label do high-score
			GUI.skin.label.fontSize = 25; //Tamanho da fonte 25
			GUI.Label(new Rect(48 , 348, 700, 60), "Top 20 at");
			GUI.Label(new Rect(48 , 370, 700, 60), "www.scoreboard.example");
			GUI.Label(new Rect(48 , 470, 700, 60), "by "+MyGame.read(gameControl.JPNames[next]));
			
			gameControl.currentJP = next;
			
			GUI.skin.label.fontSize = 25; //Tamanho da fonte 25
			GUI.Label(new Rect(34, 321, 300, 50), allPt[next].name);//Desenho das labels presentes na esquerda (Nome do ponto, texto selected e numero de estrelas)
			GUI.Label(new Rect(34, 398, 300, 50), "Best Score");
			GUI.Label(new Rect(69 , 18, 300, 50), "Select your jump point"); //label presenta na parte superior do menu
				
			GUI.skin.label.fontSize = 25; //Tamanho da fonte 25
			
			GUI.Label(new Rect(Screen.width/2+200 , Screen.height-80, 220, 50), "Press ESC to go back");
			GUI.Label(new Rect(Screen.width/2+200 , Screen.height-50, 200, 50), "Press Enter to Play");
			GUI.skin.label.normal.textColor = Color.white;
			GUI.Label(new Rect(Screen.width/2+202 , Screen.height-52, 200, 50), "Press Enter to Play");
			GUI.Label(new Rect(Screen.width/2+202 , Screen.height-82, 220, 50), "Press ESC to go back");
			GUI.skin = style1; //Aplica a skin 2
			
			GUI.Label(new Rect(35 , 321, 300, 50), allPt[next].name);
			GUI.Label(new Rect(35 , 398, 300, 50), "Best Score");
			GUI.Label(new Rect(70 , 18, 300, 50), "Select your jump point"); //label presenta na parte superior do menu
		}
		
		if(gameControl.JumpPoints[next].ringPaths.Length > 0){
			if(gameControl.GameType == 0) GUI.DrawTexture (new Rect (230, 430, 80, 119), Trophys[IMGTrophy]); //Desenho da imagem que representa o número de estrelas na esquerda
		}
		
		
		// setas needs at least 4 textures: 1 and 2 for the left arrow, 0 and 3 for the right.
		GUI.skin.button.normal.background = setas[1];
		GUI.skin.button.hover.background = setas[2];
		GUI.skin.button.active.background = setas[1];
		// The tooltip strings only identify buttons for the hover sound below; they are never
		// shown.
		if(GUI.Button(new Rect(Screen.width/2, Screen.height/2 -30, 40,60), new GUIContent("", "3"))){
			if(next > 0){
				next --;
			}else{
				next = 14;
			}
			PathSelected = 0;
			audio.PlayOneShot(somClick);
			CalcValores();
		}
		
		GUI.skin.button.normal.background = setas[0];
		GUI.skin.button.hover.background = setas[3];
		GUI.skin.button.active.background = setas[0];
		
		if(GUI.Button(new Rect(Screen.width-100, Screen.height/2 -30, 40,60), new GUIContent("", "2"))){
			if(next < 14 ){
				next ++;
			}else{
				next = 0;
			}
			PathSelected = 0;
			audio.PlayOneShot(somClick);
			CalcValores();
		}
		
	
		// GUI.tooltip is read only during Repaint, and the sound plays only when it changes to a
		// non-empty value, so hovering plays once per button.
		if(Event.current.type == EventType.Repaint)
		{
			if(lastAction != GUI.tooltip)
			{
				if (GUI.tooltip != string.Empty)
					audio.PlayOneShot(somHover);
				lastAction = GUI.tooltip;
			}
		}
	}
	
	/// <summary>
	/// a is gameControl.GameType. Mode 1 starts without ring paths; mode 0 also spawns the selected
	/// path's prefab.
	/// </summary>
	public virtual void  StartGame ( int  a  ){ //Função de início do jogo
		if(a == 1){//Caso seja a máquina do tempo
			Instantiate(PlayerChosen, allPt[next].position , allPt[next].rotation); //Instancia o jogador no ponto desejado
			Instantiate(GC);//Instancia o Game Control
			Sc.enabled = true; //Smooth follow inicia a animação de saída da câmera
			// SmoothFollow takes over the camera; leaving this enabled would keep Lerping it back
			// to allPt[next].
			enabled = false; //Desenabilita o arquivo atual para a câmera não voltar para o inicio
		}
		
		if(a == 0){//Caso seja score attack
			if(gameControl.JumpPoints[next].ringPaths.Length > 0){
				Instantiate(gameControl.JumpPoints[next].ringPaths[PathSelected].path); //Instancia o path desejado
				Instantiate(PlayerChosen, allPt[next].position , allPt[next].rotation); //Instancia o jogador no ponto desejado
				Instantiate(GC);//Instancia o Game Control
				Sc.enabled = true;
				enabled = false; //Desenabilita o arquivo atual para a câmera não voltar para o inicio
				
			}
		}
		
		
	
		
		
	}
	
	/// <summary>
	/// Maps cleared rings to a trophy index 0..4, so Trophys needs 5 textures. Example with 15
	/// rings: the limits truncate to 9, 11 and 13, so 9–10 gives 1, 11–12 gives 2, 13–14 gives 3,
	/// 15 gives 4 and below 9 gives 0.
	/// </summary>
	public virtual void  CalcValores (){ //Função que calcula o número de estrelas e atribui valor da variavel imgTrophy
		if(gameControl.JumpPoints[next].ringPaths.Length > 0){
			int t;
			int e;
			
			int t2;
			int e2;
			
			t = gameControl.JumpPoints[next].ringPaths[PathSelected].totalRings;
			e = gameControl.JumpPoints[next].ringPaths[PathSelected].ringCleared;
			
			IMGTrophy = 0; //Reseta o valor da imagem da trophy
			
			t2 = (int)(t * 0.65f);
			e2 = (int)(t * 0.75f);
			
			
			if ((e >= t2) && (e < e2)){ //Caso a pontuação seja maior ou igual ao valor de 65% do numero de anéis E seja menor que 75% do numero de anéis
				IMGTrophy = 1; //Ativa o uso da imagem 1
			}
			
			t2 = (int)(t * 0.75f);
			e2 = (int)(t * 0.9f);
			
			
			if ((e >= t2) && (e < e2)){ //Caso a pontuação seja maior ou igual ao valor de 75% do numero de anéis E seja menor que 90% do numero de anéis
				IMGTrophy = 2; //Ativa o uso da imagem 2
			}
			
			t2 = (int)(t * 0.9f);
			
			
			if ((e >= t2) && (e < t)){ //Caso a pontuação seja maior ou igual ao valor de 90% do numero de anéis E seja menor que o numero total de anéis
				IMGTrophy = 3; //Ativa o uso da imagem 3
			}
			
			// A path with 0 total and 0 cleared rings also lands here and shows trophy 4.
			if(e == t){ //Caso a pontuação seja igual ao número total de anéis
				IMGTrophy = 4; //Ativa o uso da imagem de três estrelas cheias
			}
			
			
		}else{
			IMGTrophy = 0;
			
		}
	}

}

/// <summary>
/// Serializable so ring paths can be filled in the inspector inside jumpPoint.
/// </summary>
[System.Serializable]
public class ringPath {
	public GameObject path;
	
	public int ringCleared;
	
	public int totalRings;
}

[System.Serializable]
public class jumpPoint {
	/// <summary>
	/// Passed to MyGame.read to show the best score for this point.
	/// </summary>
	public string idcode;
	
	public ringPath[] ringPaths;
}
