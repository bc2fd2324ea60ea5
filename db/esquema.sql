-- Esquema de cuentas de jallelor: tabla de clientes y las funciones que llaman las paginas.
CREATE TABLE IF NOT EXISTS public.clientes (
    correo       text PRIMARY KEY,
    nombres      text NOT NULL,
    apellidos    text NOT NULL,
    contrasena   text NOT NULL,
    notificacion boolean NOT NULL,
    fecha        timestamp NOT NULL
);

-- una fila si el correo ya esta registrado, ninguna si esta libre
CREATE OR REPLACE FUNCTION public.consulta_usuario_existente(p_correo text)
RETURNS SETOF text LANGUAGE sql AS $$
    SELECT correo FROM public.clientes WHERE correo = p_correo;
$$;

-- el correo si correo y contrasena coinciden, NULL si no
CREATE OR REPLACE FUNCTION public.consulta_login(p_correo text, p_contrasena text)
RETURNS text LANGUAGE sql AS $$
    SELECT correo FROM public.clientes WHERE correo = p_correo AND contrasena = p_contrasena;
$$;

CREATE OR REPLACE FUNCTION public.insertar_registro_cliente(p_correo text, p_nombres text, p_apellidos text,
    p_contrasena text, p_notificacion boolean, p_fecha timestamp)
RETURNS integer LANGUAGE sql AS $$
    INSERT INTO public.clientes VALUES (p_correo, p_nombres, p_apellidos, p_contrasena, p_notificacion, p_fecha);
    SELECT 1;
$$;
